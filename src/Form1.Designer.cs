using System.Windows.Forms;

namespace PPTE
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // Trainer's party POkemon.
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
