using System.Windows.Forms;

namespace PPTE
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // Trainer's party Pokemon.
        private ComboBox PItem1;
        private ComboBox PForm1;
        private NumericUpDown Level1;
        private ComboBox Species1;
        private ComboBox Attack14;
        private ComboBox Attack13;
        private ComboBox Attack12;
        private ComboBox Attack11;
        private NumericUpDown NumberPokemon;
        private ComboBox Game;
        // Trainer's items.
        private ComboBox Item4;
        private ComboBox Item3;
        private ComboBox Item2;
        public ComboBox Item1;
        // Trainer data.
        private ComboBox TrainerID;
        private ComboBox TrainerClass;
        private Button SaveAll;
        private CheckBox IsDoubleBattle;
        private NumericUpDown Level2;
        private NumericUpDown Level3;
        private NumericUpDown Level4;
        private NumericUpDown Level5;
        private NumericUpDown Level6;
        private ComboBox Species2;
        private ComboBox Attack24;
        private ComboBox Attack23;
        private ComboBox Attack22;
        private ComboBox Attack21;
        private ComboBox PForm2;
        private ComboBox PItem2;
        private ComboBox Species3;
        private ComboBox PItem3;
        private ComboBox PForm3;
        private ComboBox Attack32;
        private ComboBox Attack31;
        private ComboBox Attack34;
        private ComboBox Attack33;
        private ComboBox PItem4;
        private ComboBox PForm4;
        private ComboBox Attack42;
        private ComboBox Attack41;
        private ComboBox Attack44;
        private ComboBox Attack43;
        private ComboBox Species4;
        private ComboBox PItem5;
        private ComboBox PForm5;
        private ComboBox Attack52;
        private ComboBox Attack51;
        private ComboBox Attack54;
        private ComboBox Attack53;
        private ComboBox Species5;
        private ComboBox PItem6;
        private ComboBox PForm6;
        private ComboBox Attack62;
        private ComboBox Attack61;
        private ComboBox Attack64;
        private ComboBox Attack63;
        private ComboBox Species6;
        private NumericUpDown Type;
        private ToolStripMenuItem saveAllToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;

        /// <summary>
        /// Creates the controls, one a line, each named after its field and joined to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem("File");
            openToolStripMenuItem = new ToolStripMenuItem("Open...", null, openToolStripMenuItem_Click);
            saveAllToolStripMenuItem = new ToolStripMenuItem("Save All", null, SaveAll_Click);
            saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
            saveAllToolStripMenuItem.Enabled = false;
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openToolStripMenuItem, saveAllToolStripMenuItem });
            menuStrip1.Items.Add(fileToolStripMenuItem);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            // Trainer data.
            NewLabel("Game", 10, 32);
            Game = NewCombo("Game", 60, 32, 110, Game_SelectedIndexChanged);
            Game.Items.AddRange(new object[] { "Diamond/Pearl", "Platinum" });
            NewLabel("Trainer", 180, 32);
            TrainerID = NewCombo("TrainerID", 230, 32, 70, TrainerID_SelectedIndexChanged);
            TrainerID.DropDownStyle = ComboBoxStyle.DropDown;
            TrainerID.TextChanged += TrainerID_TextChanged;
            TrainerID.Enabled = false;
            NewLabel("Class", 310, 32);
            TrainerClass = NewCombo("TrainerClass", 350, 32, 160, TrainerClass_SelectedIndexChanged);
            SaveAll = Place(new Button(), "SaveAll", 530, 31, 90);
            SaveAll.Text = "Save All";
            SaveAll.Click += SaveAll_Click;
            SaveAll.Enabled = false;
            NewLabel("Type", 10, 62);
            Type = NewUpDown("Type", 60, 62, 3, Type_ValueChanged, Type_KeyUp);
            NewLabel("Party size", 120, 62);
            NumberPokemon = NewUpDown("NumberPokemon", 190, 62, 6, NumberPokemon_ValueChanged, NumberPokemon_KeyUp);
            IsDoubleBattle = Place(new CheckBox(), "IsDoubleBattle", 260, 60, 120);
            IsDoubleBattle.Text = "Double battle";
            IsDoubleBattle.CheckedChanged += IsDoubleBattle_CheckedChanged;
            // Trainer's items.
            NewLabel("Items", 10, 92);
            Item1 = NewCombo("Item1", 60, 92, 130, Item1_SelectedIndexChanged);
            Item2 = NewCombo("Item2", 195, 92, 130, Item2_SelectedIndexChanged);
            Item3 = NewCombo("Item3", 330, 92, 130, Item3_SelectedIndexChanged);
            Item4 = NewCombo("Item4", 465, 92, 130, Item4_SelectedIndexChanged);
            // Trainer's party Pokemon, one row a slot.
            NewLabel("Species", 10, 128);
            NewLabel("Form", 125, 128);
            NewLabel("Level", 210, 128);
            NewLabel("Held item", 265, 128);
            NewLabel("Moves", 380, 128);
            Species1 = NewCombo("Species1", 10, 150, 110, Species1_SelectedIndexChanged);
            PForm1 = NewCombo("PForm1", 125, 150, 80, PForm1_SelectedIndexChanged);
            PForm1.Enabled = false;
            Level1 = NewUpDown("Level1", 210, 150, 100, Level1_ValueChanged, Level1_KeyUp);
            PItem1 = NewCombo("PItem1", 265, 150, 110, PItem1_SelectedIndexChanged);
            Attack11 = NewCombo("Attack11", 380, 150, 110, Attack11_SelectedIndexChanged);
            Attack12 = NewCombo("Attack12", 495, 150, 110, Attack12_SelectedIndexChanged);
            Attack13 = NewCombo("Attack13", 610, 150, 110, Attack13_SelectedIndexChanged);
            Attack14 = NewCombo("Attack14", 725, 150, 110, Attack14_SelectedIndexChanged);
            Species2 = NewCombo("Species2", 10, 178, 110, Species2_SelectedIndexChanged);
            PForm2 = NewCombo("PForm2", 125, 178, 80, PForm2_SelectedIndexChanged);
            PForm2.Enabled = false;
            Level2 = NewUpDown("Level2", 210, 178, 100, Level2_ValueChanged, Level2_KeyUp);
            PItem2 = NewCombo("PItem2", 265, 178, 110, PItem2_SelectedIndexChanged);
            Attack21 = NewCombo("Attack21", 380, 178, 110, Attack21_SelectedIndexChanged);
            Attack22 = NewCombo("Attack22", 495, 178, 110, Attack22_SelectedIndexChanged);
            Attack23 = NewCombo("Attack23", 610, 178, 110, Attack23_SelectedIndexChanged);
            Attack24 = NewCombo("Attack24", 725, 178, 110, Attack24_SelectedIndexChanged);
            Species3 = NewCombo("Species3", 10, 206, 110, Species3_SelectedIndexChanged);
            PForm3 = NewCombo("PForm3", 125, 206, 80, PForm3_SelectedIndexChanged);
            PForm3.Enabled = false;
            Level3 = NewUpDown("Level3", 210, 206, 100, Level3_ValueChanged, Level3_KeyUp);
            PItem3 = NewCombo("PItem3", 265, 206, 110, PItem3_SelectedIndexChanged);
            Attack31 = NewCombo("Attack31", 380, 206, 110, Attack31_SelectedIndexChanged);
            Attack32 = NewCombo("Attack32", 495, 206, 110, Attack32_SelectedIndexChanged);
            Attack33 = NewCombo("Attack33", 610, 206, 110, Attack33_SelectedIndexChanged);
            Attack34 = NewCombo("Attack34", 725, 206, 110, Attack34_SelectedIndexChanged);
            Species4 = NewCombo("Species4", 10, 234, 110, Species4_SelectedIndexChanged);
            PForm4 = NewCombo("PForm4", 125, 234, 80, PForm4_SelectedIndexChanged);
            PForm4.Enabled = false;
            Level4 = NewUpDown("Level4", 210, 234, 100, Level4_ValueChanged, Level4_KeyUp);
            PItem4 = NewCombo("PItem4", 265, 234, 110, PItem4_SelectedIndexChanged);
            Attack41 = NewCombo("Attack41", 380, 234, 110, Attack41_SelectedIndexChanged);
            Attack42 = NewCombo("Attack42", 495, 234, 110, Attack42_SelectedIndexChanged);
            Attack43 = NewCombo("Attack43", 610, 234, 110, Attack43_SelectedIndexChanged);
            Attack44 = NewCombo("Attack44", 725, 234, 110, Attack44_SelectedIndexChanged);
            Species5 = NewCombo("Species5", 10, 262, 110, Species5_SelectedIndexChanged);
            PForm5 = NewCombo("PForm5", 125, 262, 80, PForm5_SelectedIndexChanged);
            PForm5.Enabled = false;
            Level5 = NewUpDown("Level5", 210, 262, 100, Level5_ValueChanged, Level5_KeyUp);
            PItem5 = NewCombo("PItem5", 265, 262, 110, PItem5_SelectedIndexChanged);
            Attack51 = NewCombo("Attack51", 380, 262, 110, Attack51_SelectedIndexChanged);
            Attack52 = NewCombo("Attack52", 495, 262, 110, Attack52_SelectedIndexChanged);
            Attack53 = NewCombo("Attack53", 610, 262, 110, Attack53_SelectedIndexChanged);
            Attack54 = NewCombo("Attack54", 725, 262, 110, Attack54_SelectedIndexChanged);
            Species6 = NewCombo("Species6", 10, 290, 110, Species6_SelectedIndexChanged);
            PForm6 = NewCombo("PForm6", 125, 290, 80, PForm6_SelectedIndexChanged);
            PForm6.Enabled = false;
            Level6 = NewUpDown("Level6", 210, 290, 100, Level6_ValueChanged, Level6_KeyUp);
            PItem6 = NewCombo("PItem6", 265, 290, 110, PItem6_SelectedIndexChanged);
            Attack61 = NewCombo("Attack61", 380, 290, 110, Attack61_SelectedIndexChanged);
            Attack62 = NewCombo("Attack62", 495, 290, 110, Attack62_SelectedIndexChanged);
            Attack63 = NewCombo("Attack63", 610, 290, 110, Attack63_SelectedIndexChanged);
            Attack64 = NewCombo("Attack64", 725, 290, 110, Attack64_SelectedIndexChanged);
            ClientSize = new System.Drawing.Size(845, 320);
            Name = "Form1";
            Text = "PPTE - Trainer Editor";
            ResumeLayout(false);
            PerformLayout();
        }

        // Puts c on the form under the name of its field.
        private T Place<T>(T c, string name, int x, int y, int width) where T : Control
        {
            c.Name = name;
            c.Location = new System.Drawing.Point(x, y);
            c.Width = width;
            Controls.Add(c);
            return c;
        }

        private ComboBox NewCombo(string name, int x, int y, int width, System.EventHandler changed)
        {
            ComboBox c = Place(new ComboBox(), name, x, y, width);
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.SelectedIndexChanged += changed;
            return c;
        }

        private NumericUpDown NewUpDown(string name, int x, int y, int maximum, System.EventHandler changed, KeyEventHandler keyup)
        {
            NumericUpDown n = Place(new NumericUpDown(), name, x, y, 50);
            n.Maximum = maximum;
            n.ValueChanged += changed;
            n.KeyUp += keyup;
            return n;
        }

        private void NewLabel(string text, int x, int y)
        {
            Label l = Place(new Label(), "", x, y + 3, 0);
            l.AutoSize = true;
            l.Text = text;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
