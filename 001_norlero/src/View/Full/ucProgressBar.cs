/*
 * Shows a white panel with a message label above an animated loader image; the message constructor
 * trims the text and enlarges its font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace norlero.View.Full
{
    public partial class ucProgressBar : UserControl
    {
        public ucProgressBar()
        {
            InitializeComponent();
            Link.LayoutConfig(this);
        }

        public ucProgressBar(string message)
        {
            InitializeComponent();
            Link.LayoutConfig(this);
            // A null message throws here, since Trim is called on it.
            this.MessageLabel.Text = message.Trim();
            this.MessageLabel.Font = new Font(this.MessageLabel.Font.FontFamily, 11);
        }
    }
}
