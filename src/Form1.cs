/*
 * A Windows Forms test client for a WrapperDC object, built on the Milavik.Collecteur library. At
 * load it fills a tree with groups and their variables and starts a timer. Each tick rebuilds a
 * list of every group's current values, refreshes the Start/Stop buttons, and shows or clears a
 * communication-error overlay. Selecting a variable in the tree lets the user parse new text as
 * the type chosen by the radio buttons and write it back. Errors from the wrapper and from writes
 * go through the OutputString writer into TXB_Errors.
 */
using System;
using System.Runtime.InteropServices ;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Milavik.Collecteur;

namespace TestClient {
	/// <summary>
	/// Description résumée de Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{		
		private WrapperDC _Serveur;
		
		/// <summary>
		/// A StringWriter whose Write(string) override appends to a control's Text instead of to
		/// the writer's own buffer.
		/// </summary>
		private class OutputString : System.IO.StringWriter 
		{ 
			private Control _c;
			public OutputString(Control c) 
			{ 
				_c=c; 
			} 
			public override void Write(string value) 
			{ 
				// Each call adds one line, so Write("a") then Write("b") leaves "a\r\nb\r\n".
				_c.Text += value + "\r\n"; 
			} 
		} 

		private System.Windows.Forms.Button BTN_Valider;
		private System.Windows.Forms.TreeView TV_Liste;
		private System.Windows.Forms.Timer TMR_Timer1;
		private System.Windows.Forms.Button BTN_Stop;
		private System.Windows.Forms.Button BTN_Start;
		private System.Windows.Forms.Button BTN_TimerInterval;
		private System.Windows.Forms.Label LBL_Interval;
		private System.Windows.Forms.TextBox TXB_Interval;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label LBL_Variable;
		private System.Windows.Forms.Label LBL_NouvelleValeur;
		private System.Windows.Forms.TextBox TXB_NouvelleValeur;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ListBox LBX_EnCours;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label LBL_Error;
		private OutputString _OutputString;
		private System.Windows.Forms.TextBox TXB_Errors;
		private System.Windows.Forms.GroupBox GB_DataType;
		private System.Windows.Forms.RadioButton BTN_String;
		private System.Windows.Forms.RadioButton BTN_Int;
		private System.Windows.Forms.RadioButton BTN_Bool;
		/// <summary>
		/// Holds string, bool or Int16, set by the radio buttons; BTN_Valider_Click parses the new
		/// value according to it.
		/// </summary>
		private Type _Type;

		public Form1()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			_Serveur = new Milavik.Collecteur.WrapperDC("\\\\127.0.0.1\\IHMP\\XmlData\\", _OutputString , "127.0.0.1");
			_OutputString = new OutputString(TXB_Errors);
			// From here on, text the wrapper writes to TextOut appears in TXB_Errors.
			_Serveur.TextOut = _OutputString;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TXB_NouvelleValeur = new System.Windows.Forms.TextBox();
			this.BTN_Valider = new System.Windows.Forms.Button();
			this.TV_Liste = new System.Windows.Forms.TreeView();
			this.BTN_Stop = new System.Windows.Forms.Button();
			this.TMR_Timer1 = new System.Windows.Forms.Timer(this.components);
			this.BTN_Start = new System.Windows.Forms.Button();
			this.BTN_TimerInterval = new System.Windows.Forms.Button();
			this.LBL_Interval = new System.Windows.Forms.Label();
			this.TXB_Interval = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.LBX_EnCours = new System.Windows.Forms.ListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.GB_DataType = new System.Windows.Forms.GroupBox();
			this.BTN_String = new System.Windows.Forms.RadioButton();
			this.BTN_Int = new System.Windows.Forms.RadioButton();
			this.BTN_Bool = new System.Windows.Forms.RadioButton();
			this.LBL_NouvelleValeur = new System.Windows.Forms.Label();
			this.LBL_Variable = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.LBL_Error = new System.Windows.Forms.Label();
			this.TXB_Errors = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.GB_DataType.SuspendLayout();
			this.SuspendLayout();
			// 
			// TXB_NouvelleValeur
			// 
			this.TXB_NouvelleValeur.Location = new System.Drawing.Point(8, 64);
			this.TXB_NouvelleValeur.Name = "TXB_NouvelleValeur";
			this.TXB_NouvelleValeur.Size = new System.Drawing.Size(104, 20);
			this.TXB_NouvelleValeur.TabIndex = 2;
			// 
			// BTN_Valider
			// 
			this.BTN_Valider.Location = new System.Drawing.Point(21, 216);
			this.BTN_Valider.Name = "BTN_Valider";
			this.BTN_Valider.Size = new System.Drawing.Size(72, 24);
			this.BTN_Valider.TabIndex = 3;
			this.BTN_Valider.Text = "Valider";
			this.BTN_Valider.Click += new System.EventHandler(this.BTN_Valider_Click);
			// 
			// TV_Liste
			// 
			this.TV_Liste.Location = new System.Drawing.Point(8, 8);
			this.TV_Liste.Name = "TV_Liste";
			this.TV_Liste.Size = new System.Drawing.Size(304, 344);
			this.TV_Liste.TabIndex = 4;
			this.TV_Liste.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_Liste_AfterSelect);
			// 
			// BTN_Stop
			// 
			this.BTN_Stop.Location = new System.Drawing.Point(423, 320);
			this.BTN_Stop.Name = "BTN_Stop";
			this.BTN_Stop.Size = new System.Drawing.Size(59, 32);
			this.BTN_Stop.TabIndex = 5;
			this.BTN_Stop.Text = "Stop";
			this.BTN_Stop.Click += new System.EventHandler(this.BTN_Stop_Click);
			// 
			// TMR_Timer1
			// 
			this.TMR_Timer1.Tick += new System.EventHandler(this.TMR_Timer1_Tick);
			// 
			// BTN_Start
			// 
			this.BTN_Start.Location = new System.Drawing.Point(328, 320);
			this.BTN_Start.Name = "BTN_Start";
			this.BTN_Start.Size = new System.Drawing.Size(60, 32);
			this.BTN_Start.TabIndex = 5;
			this.BTN_Start.Text = "Start";
			this.BTN_Start.Click += new System.EventHandler(this.BTN_Start_Click);
			// 
			// BTN_TimerInterval
			// 
			this.BTN_TimerInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.BTN_TimerInterval.Location = new System.Drawing.Point(10, 266);
			this.BTN_TimerInterval.Name = "BTN_TimerInterval";
			this.BTN_TimerInterval.Size = new System.Drawing.Size(213, 24);
			this.BTN_TimerInterval.TabIndex = 10;
			this.BTN_TimerInterval.Text = "Update timer";
			this.BTN_TimerInterval.Click += new System.EventHandler(this.BTN_TimerInterval_Click);
			// 
			// LBL_Interval
			// 
			this.LBL_Interval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LBL_Interval.Location = new System.Drawing.Point(10, 296);
			this.LBL_Interval.Name = "LBL_Interval";
			this.LBL_Interval.Size = new System.Drawing.Size(213, 16);
			this.LBL_Interval.TabIndex = 11;
			this.LBL_Interval.Text = "Interval (ms) :";
			// 
			// TXB_Interval
			// 
			this.TXB_Interval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TXB_Interval.Location = new System.Drawing.Point(10, 320);
			this.TXB_Interval.Name = "TXB_Interval";
			this.TXB_Interval.Size = new System.Drawing.Size(217, 20);
			this.TXB_Interval.TabIndex = 12;
			this.TXB_Interval.Text = "500";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.LBX_EnCours);
			this.groupBox1.Controls.Add(this.TXB_Interval);
			this.groupBox1.Controls.Add(this.LBL_Interval);
			this.groupBox1.Controls.Add(this.BTN_TimerInterval);
			this.groupBox1.Location = new System.Drawing.Point(488, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(253, 350);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Contenu :";
			// 
			// LBX_EnCours
			// 
			this.LBX_EnCours.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LBX_EnCours.Location = new System.Drawing.Point(10, 16);
			this.LBX_EnCours.Name = "LBX_EnCours";
			this.LBX_EnCours.Size = new System.Drawing.Size(237, 238);
			this.LBX_EnCours.TabIndex = 16;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.GB_DataType);
			this.groupBox2.Controls.Add(this.LBL_NouvelleValeur);
			this.groupBox2.Controls.Add(this.LBL_Variable);
			this.groupBox2.Controls.Add(this.TXB_NouvelleValeur);
			this.groupBox2.Controls.Add(this.BTN_Valider);
			this.groupBox2.Location = new System.Drawing.Point(328, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(154, 246);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Modifier :";
			// 
			// GB_DataType
			// 
			this.GB_DataType.Controls.Add(this.BTN_String);
			this.GB_DataType.Controls.Add(this.BTN_Int);
			this.GB_DataType.Controls.Add(this.BTN_Bool);
			this.GB_DataType.Location = new System.Drawing.Point(10, 93);
			this.GB_DataType.Name = "GB_DataType";
			this.GB_DataType.Size = new System.Drawing.Size(138, 107);
			this.GB_DataType.TabIndex = 5;
			this.GB_DataType.TabStop = false;
			this.GB_DataType.Text = "Types de données";
			// 
			// BTN_String
			// 
			this.BTN_String.AutoSize = true;
			this.BTN_String.Checked = true;
			this.BTN_String.Location = new System.Drawing.Point(9, 65);
			this.BTN_String.Name = "BTN_String";
			this.BTN_String.Size = new System.Drawing.Size(52, 17);
			this.BTN_String.TabIndex = 2;
			this.BTN_String.TabStop = true;
			this.BTN_String.Text = "String";
			this.BTN_String.UseVisualStyleBackColor = true;
			this.BTN_String.CheckedChanged += new System.EventHandler(this.BTN_String_CheckedChanged);
			// 
			// BTN_Int
			// 
			this.BTN_Int.AutoSize = true;
			this.BTN_Int.Location = new System.Drawing.Point(9, 42);
			this.BTN_Int.Name = "BTN_Int";
			this.BTN_Int.Size = new System.Drawing.Size(37, 17);
			this.BTN_Int.TabIndex = 1;
			this.BTN_Int.Text = "Int";
			this.BTN_Int.UseVisualStyleBackColor = true;
			this.BTN_Int.CheckedChanged += new System.EventHandler(this.BTN_Int_CheckedChanged);
			// 
			// BTN_Bool
			// 
			this.BTN_Bool.AutoSize = true;
			this.BTN_Bool.Location = new System.Drawing.Point(9, 19);
			this.BTN_Bool.Name = "BTN_Bool";
			this.BTN_Bool.Size = new System.Drawing.Size(46, 17);
			this.BTN_Bool.TabIndex = 0;
			this.BTN_Bool.Text = "Bool";
			this.BTN_Bool.UseVisualStyleBackColor = true;
			this.BTN_Bool.CheckedChanged += new System.EventHandler(this.BTN_Bool_CheckedChanged);
			// 
			// LBL_NouvelleValeur
			// 
			this.LBL_NouvelleValeur.Location = new System.Drawing.Point(8, 45);
			this.LBL_NouvelleValeur.Name = "LBL_NouvelleValeur";
			this.LBL_NouvelleValeur.Size = new System.Drawing.Size(100, 18);
			this.LBL_NouvelleValeur.TabIndex = 4;
			this.LBL_NouvelleValeur.Text = "Nouvelle valeur :";
			// 
			// LBL_Variable
			// 
			this.LBL_Variable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBL_Variable.ForeColor = System.Drawing.Color.Maroon;
			this.LBL_Variable.Location = new System.Drawing.Point(8, 16);
			this.LBL_Variable.Name = "LBL_Variable";
			this.LBL_Variable.Size = new System.Drawing.Size(140, 29);
			this.LBL_Variable.TabIndex = 0;
			this.LBL_Variable.Text = "label1";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(328, 260);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(154, 54);
			this.textBox1.TabIndex = 15;
			this.textBox1.Text = "http://localhost/EssaiDC2/WebForm1.aspx";
			// 
			// LBL_Error
			// 
			this.LBL_Error.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LBL_Error.Location = new System.Drawing.Point(0, 0);
			this.LBL_Error.Name = "LBL_Error";
			this.LBL_Error.Size = new System.Drawing.Size(756, 361);
			this.LBL_Error.TabIndex = 16;
			this.LBL_Error.Text = "label1";
			this.LBL_Error.Visible = false;
			// 
			// TXB_Errors
			// 
			this.TXB_Errors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TXB_Errors.Location = new System.Drawing.Point(8, 364);
			this.TXB_Errors.Multiline = true;
			this.TXB_Errors.Name = "TXB_Errors";
			this.TXB_Errors.ReadOnly = true;
			this.TXB_Errors.Size = new System.Drawing.Size(735, 97);
			this.TXB_Errors.TabIndex = 17;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(753, 464);
			this.Controls.Add(this.TXB_Errors);
			this.Controls.Add(this.LBL_Error);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.BTN_Stop);
			this.Controls.Add(this.TV_Liste);
			this.Controls.Add(this.BTN_Start);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "Form1";
			this.Text = "Test Client";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.GB_DataType.ResumeLayout(false);
			this.GB_DataType.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Point d'entree principal de l'application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{			
			this.LoadConf();
			// The interval is fixed here and then copied into TXB_Interval, so the box matches the
			// running timer.
			TMR_Timer1.Interval = 500;
			TMR_Timer1.Start();
			this.TXB_Interval.Text = this.TMR_Timer1.Interval.ToString();

			// BTN_String is checked in InitializeComponent before its CheckedChanged handler is
			// attached, so no handler has set the type yet.
			_Type = typeof(string);

			UpdateBtn();
		}
		
		/// <summary>
		/// Appends one root node per group, with one child per variable when ListVariables
		/// succeeds; it never clears the tree, so VerifErrors only calls it on an empty tree.
		/// </summary>
		private void LoadConf()
		{
			TreeNode n;
			ArrayList _Groupes;
			foreach (string groupe in _Serveur.ListGroupes(out _Groupes))
			{
                n = new TreeNode(groupe);
                TV_Liste.Nodes.Add(n);  
                ArrayList _Variables;
                if (_Serveur.ListVariables(groupe, out _Variables))
                foreach (string s in _Variables)
                    n.Nodes.Add(new TreeNode(s));
                    
			}
		}

		
		private void TV_Liste_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			UpdateModifier();
		}
		
		private void UpdateModifier()
		{
			// Only child nodes are variables; root nodes are groups and cannot be written.
			if ((this.TV_Liste.SelectedNode == null) || (this.TV_Liste.SelectedNode.Parent == null))
			{				
				this.LBL_Variable.Text = "";
				this.TXB_NouvelleValeur.Enabled = this.BTN_Valider.Enabled = false;

				return;
			}

			this.TXB_NouvelleValeur.Enabled = this.BTN_Valider.Enabled = true;

			this.LBL_Variable.Text = this.TV_Liste.SelectedNode.Text;		
		}

		public void EventCE(object dataValue, short quality, long timeStamp) 
		{ 
		} 

		private void UpdateBtn()
		{
			// Start is enabled only while the state is Disconnected, and Stop in every other
			// state.
			this.BTN_Start.Enabled = _Serveur.GetStateAllServer() == Milavik.Collecteur.StateServer.Disconnected;
			this.BTN_Stop.Enabled = _Serveur.GetStateAllServer() != Milavik.Collecteur.StateServer.Disconnected;
		}

		private void BTN_Stop_Click(object sender, System.EventArgs e)
		{
			_Serveur.DeconnectAllServer();
			UpdateBtn();
		}

		private void BTN_Start_Click(object sender, System.EventArgs e)
		{
			_Serveur.ConnectAllServer();
			UpdateBtn();
		}
		
		private void BTN_Valider_Click(object sender, System.EventArgs e) 
		{ 
			// Any exception, including text that does not parse as the chosen type, ends the click
			// with nothing written, and its message goes to TXB_Errors.
			try 
			{ 
				// With no node selected, this throws a NullReferenceException, and its message is
				// reported like any other failure.
				if (this.TV_Liste.SelectedNode.Parent != null) 
				{ 
					object value = null; 

					if (_Type == typeof( System.String )) 
					{ 
						value = TXB_NouvelleValeur.Text; 
					} 
					else if (_Type == typeof( System.Boolean )) 
					{ 
						// Boolean.Parse accepts "true" or "false" in any letter case; "1" throws.
						value = System.Boolean.Parse(TXB_NouvelleValeur.Text); 
					} 
					else if (_Type == typeof( System.Int16 )) 
					{ 
						// The value must fit Int16, from -32768 to 32767; "40000" throws an
						// OverflowException.
						value = System.Int16.Parse(TXB_NouvelleValeur.Text); 
					} 
					
					System.Collections.SortedList list = new SortedList(); 
					// A single entry keyed by the variable's name as shown in the tree.
					list.Add(this.TV_Liste.SelectedNode.Text, value ); 

					_Serveur.Variables_WriteValue(list); 
				} 
			} 
			catch (System.Exception ex) 
			{ 
				_OutputString.Write(ex.Message);
			}

			
		}
		
		private void TMR_Timer1_Tick(object sender, System.EventArgs e)
		{
			// The list is cleared and rebuilt on every tick, so the selection is saved first.
			int index = this.LBX_EnCours.SelectedIndex;

			this.LBX_EnCours.Items.Clear();

			ArrayList groupes;
			foreach (string groupe in _Serveur.ListGroupes(out groupes))
			{
				this.LBX_EnCours.Items.Add("Groupe " + groupe);

				SortedList _Valeurs;
				if (_Serveur.Groupe_ReadValue(groupe,out _Valeurs))
				foreach (System.Collections.DictionaryEntry de in _Valeurs)
				{
					// Each value is shown as "name : value" under its "Groupe" header.
					this.LBX_EnCours.Items.Add(de.Key + " : " + de.Value);
				}
			}

			// If row 7 was selected and only 5 rows remain, the selection becomes -1, meaning
			// none.
			this.LBX_EnCours.SelectedIndex = index < this.LBX_EnCours.Items.Count ? index : -1;


			UpdateBtn();
			VerifErrors();
		}

		private void BTN_TimerInterval_Click(object sender, System.EventArgs e)
		{
			// The text must be a whole number of at least 1 ms; other text leaves the interval as it is.
			int interval;
			if (int.TryParse(TXB_Interval.Text, out interval) && interval >= 1)
				TMR_Timer1.Interval = interval;
		}

		/// <summary>
		/// Each of these three handlers sets the type that BTN_Valider_Click uses to parse the new
		/// value.
		/// </summary>
		private void BTN_Bool_CheckedChanged(object sender, System.EventArgs e)
		{
			this._Type = typeof(bool);
		}

		private void BTN_Int_CheckedChanged(object sender, System.EventArgs e)
		{
			this._Type = typeof(System.Int16);
		}

		private void BTN_String_CheckedChanged(object sender, System.EventArgs e)
		{
			this._Type = typeof(string);
		}

		/// <summary>
		/// On a communication error, the label, which covers the form's upper area, shows the
		/// description and the tree is emptied. Once the error clears, the empty tree makes
		/// LoadConf reload the configuration.
		/// </summary>
		private void VerifErrors()
		{
			if (_Serveur.CommError)
			{
				LBL_Error.Visible = true;
				LBL_Error.Text = _Serveur.ErrorDescription;
				LBL_Error.Enabled = true;
				TV_Liste.Nodes.Clear();
			}
			else
			{
				LBL_Error.Visible = false;
				LBL_Error.Text = "";
				LBL_Error.Enabled = false;
				if (TV_Liste.Nodes.Count == 0)
					LoadConf();
			
			}
		}
	}
}
