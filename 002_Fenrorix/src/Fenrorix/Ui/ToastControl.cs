/*
 * A custom control whose painting adds nothing to the base Control's OnPaint.
 */
using System.Windows.Forms;

namespace Fenrorix.Ui
{
    public partial class ToastControl : Control
    {
        public ToastControl()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
