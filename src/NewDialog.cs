/*
 * Modal form with spin boxes for the sizes of a new population.
 */
using System.Windows.Forms;

namespace ALife {
    public partial class NewDialog : Form {
        public NewDialog() {
            InitializeComponent();
        }
    }
}
