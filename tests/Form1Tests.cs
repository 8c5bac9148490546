using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace TestClient
{
	/// <summary>
	/// Runs Form1 as Main creates it, against a copy of the stand-in collector's data folder.
	/// </summary>
	[TestFixture]
	public class Form1Tests
	{
		private const string _Donnees = "127.0.0.1/IHMP/XmlData";
		private string _Dossier;
		private string _DossierInitial;
		private Form1 _Form;

		[SetUp]
		public void Demarrer()
		{
			_DossierInitial = Environment.CurrentDirectory;
			_Dossier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(_Dossier, _Donnees));
			// The source folder sits beside the test binaries' folder; if it is missing, GetFiles
			// throws and every test fails in setup.
			string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../stubs/" + _Donnees);
			foreach (string fichier in Directory.GetFiles(source, "*.xml"))
				File.Copy(fichier, Path.Combine(Path.Combine(_Dossier, _Donnees), Path.GetFileName(fichier)));
			Environment.CurrentDirectory = _Dossier;
			_Form = new Form1();
			_Form.Show();
		}

		[TearDown]
		public void Arreter()
		{
			_Form.Dispose();
			// The old directory is restored before the delete, because Windows refuses to delete a
			// directory that is the process's current directory.
			Environment.CurrentDirectory = _DossierInitial;
			Directory.Delete(_Dossier, true);
		}

		private Control Controle(string nom)
		{
			// Searches nested containers too; an unknown name gives an empty array, so [0] throws
			// IndexOutOfRangeException.
			return _Form.Controls.Find(nom, true)[0];
		}

		private TreeView Arbre
		{
			get { return (TreeView)Controle("TV_Liste"); }
		}

		private ListBox EnCours
		{
			get { return (ListBox)Controle("LBX_EnCours"); }
		}

		private void Cliquer(string nom)
		{
			((Button)Controle(nom)).PerformClick();
		}

		private void Tick()
		{
			// The handler is found by its exact name; if it is renamed, GetMethod returns null and
			// Invoke throws NullReferenceException. The sender is passed as null.
			typeof(Form1).GetMethod("TMR_Timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(_Form, new object[] { null, EventArgs.Empty });
		}

		private string ValeurDansFichier(string groupe, string variable)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(_Donnees, groupe + ".xml"));
			// The variable name is pasted into the XPath; if the variable is absent,
			// SelectSingleNode returns null and InnerText throws.
			return doc.SelectSingleNode("/Groupe/Variable[@Nom='" + variable + "']").InnerText;
		}

		[Test]
		public void Demarrage_ArbreDesGroupesEtBoutons()
		{
			Assert.AreEqual(2, Arbre.Nodes.Count);
			Assert.AreEqual("Cuve", Arbre.Nodes[0].Text);
			Assert.AreEqual("Pompe", Arbre.Nodes[1].Text);
			Assert.AreEqual(new string[] { "Alarme", "Niveau", "Produit" },
				new string[] { Arbre.Nodes[0].Nodes[0].Text, Arbre.Nodes[0].Nodes[1].Text, Arbre.Nodes[0].Nodes[2].Text });
			Assert.AreEqual(3, Arbre.Nodes[1].Nodes.Count);
			Assert.AreEqual("500", Controle("TXB_Interval").Text);
			Assert.IsTrue(Controle("BTN_Stop").Enabled);
			Assert.IsFalse(Controle("BTN_Start").Enabled);
		}

		[Test]
		public void Selection_VariableActiveEditeur_GroupeLeDesactive()
		{
			Arbre.SelectedNode = Arbre.Nodes[0].Nodes[1];
			Assert.IsTrue(Controle("TXB_NouvelleValeur").Enabled);
			Assert.IsTrue(Controle("BTN_Valider").Enabled);
			Assert.AreEqual("Niveau", Controle("LBL_Variable").Text);

			Arbre.SelectedNode = Arbre.Nodes[1];
			Assert.IsFalse(Controle("TXB_NouvelleValeur").Enabled);
			Assert.IsFalse(Controle("BTN_Valider").Enabled);
			Assert.AreEqual("", Controle("LBL_Variable").Text);
		}

		[Test]
		public void Ecriture_ValeurTypeeEcriteEtListee_TexteInvalideNEcritRien()
		{
			Arbre.SelectedNode = Arbre.Nodes[0].Nodes[1];
			((RadioButton)Controle("BTN_Int")).Checked = true;
			Controle("TXB_NouvelleValeur").Text = "42";
			Cliquer("BTN_Valider");
			// The value is read back from the copied file, not from the form, so it proves the
			// save reached disk.
			Assert.AreEqual("42", ValeurDansFichier("Cuve", "Niveau"));
			Tick();
			Assert.Contains("Niveau : 42", EnCours.Items);
			StringAssert.Contains("Niveau = 42", Controle("TXB_Errors").Text);

			((RadioButton)Controle("BTN_Bool")).Checked = true;
			Controle("TXB_NouvelleValeur").Text = "oui";
			Cliquer("BTN_Valider");
			// The file still holds 42, so the text "oui" was refused as a Bool and nothing was
			// written.
			Assert.AreEqual("42", ValeurDansFichier("Cuve", "Niveau"));
		}

		[Test]
		public void Intervalle_MetAJourLeTimer_TexteInvalideLeLaisse()
		{
			Controle("TXB_Interval").Text = "250";
			Cliquer("BTN_TimerInterval");
			// The timer is read from its private field by name to check the applied interval.
			Timer timer = (Timer)typeof(Form1).GetField("TMR_Timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Form);
			Assert.AreEqual(250, timer.Interval);

			// Both a non-number and zero must leave the interval at 250.
			foreach (string texte in new string[] { "abc", "0" })
			{
				Controle("TXB_Interval").Text = texte;
				Cliquer("BTN_TimerInterval");
				Assert.AreEqual(250, timer.Interval);
			}
		}

		[Test]
		public void Stop_GroupesSansValeurs_SelectionHorsListe()
		{
			Tick();
			// Selects the last line before Stop, so the following tick must cope with a selection
			// beyond the shorter list it builds.
			EnCours.SelectedIndex = EnCours.Items.Count - 1;
			Cliquer("BTN_Stop");
			Assert.IsTrue(Controle("BTN_Start").Enabled);
			Assert.IsFalse(Controle("BTN_Stop").Enabled);
			Tick();
			Assert.AreEqual(new object[] { "Groupe Cuve", "Groupe Pompe" }, EnCours.Items);
		}

		[Test]
		public void Start_ApresStop_ValeursDeRetour()
		{
			Cliquer("BTN_Stop");
			Cliquer("BTN_Start");
			Assert.IsFalse(Controle("BTN_Start").Enabled);
			Assert.IsTrue(Controle("BTN_Stop").Enabled);
			Tick();
			// 12 is the value of Niveau in the copied data, showing reads resume after
			// reconnecting.
			Assert.Contains("Niveau : 12", EnCours.Items);
		}

		[Test]
		public void ErreurDeCommunication_AfficheePuisArbreRecharge()
		{
			Directory.Move("127.0.0.1", "ailleurs");
			Tick();
			Assert.IsTrue(Controle("LBL_Error").Visible);
			StringAssert.Contains("XmlData", Controle("LBL_Error").Text);
			Assert.AreEqual(0, Arbre.Nodes.Count);

			Directory.Move("ailleurs", "127.0.0.1");
			// Once the folder is back, the next tick must clear the error and rebuild the tree
			// with both groups.
			Tick();
			Assert.IsFalse(Controle("LBL_Error").Visible);
			Assert.AreEqual(2, Arbre.Nodes.Count);
		}
	}
}
