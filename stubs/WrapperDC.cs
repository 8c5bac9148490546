// Stand-in for Milavik.Collecteur, the maker's client library for its data collector, which cannot
// be had. It serves the collector's data from a folder of XML files, one file per group:
// <Groupe><Variable Nom="Niveau">12</Variable>...</Groupe>
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace Milavik.Collecteur
{
	public enum StateServer
	{
		Disconnected,
		Connected
	}

	public class WrapperDC
	{
		private string _Dossier;
		private string _Serveur;
		private StateServer _Etat = StateServer.Connected;
		public TextWriter TextOut;
		public bool CommError;
		public string ErrorDescription = "";

		public WrapperDC(string dataFolder, TextWriter textOut, string server)
		{
			// \\host\share\... is read as the relative folder host/share/... of the working directory.
			_Dossier = dataFolder.TrimStart('\\').Replace('\\', '/');
			TextOut = textOut;
			_Serveur = server;
		}

		public ArrayList ListGroupes(out ArrayList groupes)
		{
			groupes = new ArrayList();
			try
			{
				foreach (string fichier in Directory.GetFiles(_Dossier, "*.xml"))
					groupes.Add(Path.GetFileNameWithoutExtension(fichier));
				groupes.Sort();
				CommError = false;
			}
			catch (Exception ex)
			{
				Erreur(ex);
			}
			return groupes;
		}

		public bool ListVariables(string groupe, out ArrayList variables)
		{
			variables = new ArrayList();
			XmlDocument doc = Charger(groupe);
			if (doc == null)
				return false;
			foreach (XmlElement v in doc.DocumentElement.SelectNodes("Variable"))
				variables.Add(v.GetAttribute("Nom"));
			return true;
		}

		public bool Groupe_ReadValue(string groupe, out SortedList values)
		{
			values = new SortedList();
			XmlDocument doc = _Etat == StateServer.Connected ? Charger(groupe) : null;
			if (doc == null)
				return false;
			foreach (XmlElement v in doc.DocumentElement.SelectNodes("Variable"))
				values[v.GetAttribute("Nom")] = v.InnerText;
			return true;
		}

		public void Variables_WriteValue(SortedList values)
		{
			if (_Etat == StateServer.Disconnected)
			{
				TextOut.Write("Déconnecté de " + _Serveur + " : rien n'est écrit");
				return;
			}
			ArrayList groupes;
			foreach (string groupe in ListGroupes(out groupes))
			{
				XmlDocument doc = Charger(groupe);
				if (doc == null)
					return;
				foreach (XmlElement v in doc.DocumentElement.SelectNodes("Variable"))
				{
					string nom = v.GetAttribute("Nom");
					if (values.Contains(nom))
					{
						v.InnerText = values[nom].ToString();
						if (Sauver(doc, groupe))
							TextOut.Write(nom + " = " + v.InnerText);
					}
				}
			}
		}

		public StateServer GetStateAllServer()
		{
			return _Etat;
		}

		public void ConnectAllServer()
		{
			_Etat = StateServer.Connected;
			TextOut.Write("Connecté à " + _Serveur);
		}

		public void DeconnectAllServer()
		{
			_Etat = StateServer.Disconnected;
			TextOut.Write("Déconnecté de " + _Serveur);
		}

		private string Fichier(string groupe)
		{
			return Path.Combine(_Dossier, groupe + ".xml");
		}

		private XmlDocument Charger(string groupe)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(Fichier(groupe));
				return doc;
			}
			catch (Exception ex)
			{
				Erreur(ex);
				return null;
			}
		}

		private bool Sauver(XmlDocument doc, string groupe)
		{
			try
			{
				doc.Save(Fichier(groupe));
				return true;
			}
			catch (Exception ex)
			{
				Erreur(ex);
				return false;
			}
		}

		private void Erreur(Exception ex)
		{
			CommError = true;
			ErrorDescription = ex.Message;
		}
	}
}
