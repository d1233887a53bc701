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

        // < Current trainer type.
        private byte currenttype;

        // Old entry size.
        private int oldsize;
    }
}
