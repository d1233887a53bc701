using System;
using System.IO;
using System.Windows.Forms;

namespace PPTE
{
    // Main form.
    public partial class Form1 : Form
    {
        /// <summary>
        /// Gates the trainer picker: choosing a game enables TrainerID only once this is true.
        /// </summary>
        private bool pokedataloaded;

        // Data NARC.
        private NarcReader datanr;

        // Pokemon NARC.
        private NarcReader pokenr;

        // Current data buffer.
        private byte[] currenttrainer;

        // Current pokes buffer.
        private byte[,] currentpokes;

        // Current trainer type.
        private byte currenttype;

        // Old entry size.
        private int oldsize;

        public Form1()
        {
            InitializeComponent();
            currenttrainer = new byte[20];
            currentpokes = new byte[6, 18];
            // Each list is in number order, so a combo's index is the number the files store.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            object[] species = File.ReadAllLines(Path.Combine(dir, "species.txt"));
            object[] moves = File.ReadAllLines(Path.Combine(dir, "moves.txt"));
            object[] items = File.ReadAllLines(Path.Combine(dir, "items.txt"));
            TrainerClass.Items.AddRange(File.ReadAllLines(Path.Combine(dir, "classes.txt")));
            foreach (Control c in Controls)
            {
                if (c.Name.StartsWith("Species"))
                {
                    ((ComboBox)c).Items.AddRange(species);
                }
                else if (c.Name.StartsWith("Attack"))
                {
                    ((ComboBox)c).Items.AddRange(moves);
                }
                else if (c.Name.StartsWith("Item") || c.Name.StartsWith("PItem"))
                {
                    ((ComboBox)c).Items.AddRange(items);
                }
            }
        }
    }
}
