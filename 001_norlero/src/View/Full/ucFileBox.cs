using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace norlero.View.Full
{
    /// <summary>
    /// This control shows some information about the file
    /// Called from Find Files control
    /// </summary>
    public partial class ucFileBox : UserControl
    {
        public string FilePath { get; }
        public string FileName { get; }
        public string CompleteFileName { get; }

        public delegate void FileBoxMouseClick(object sender, MouseEventArgs e);
        public event FileBoxMouseClick OnFileNameMouseClick;
        public event FileBoxMouseClick OnFilePathMouseClick;

        private void MouseClickHandler(object sender, MouseEventArgs e)
        {
            OnFileNameMouseClick?.Invoke(this, e);
        }

        public ucFileBox()
        {
            InitializeComponent();
            Link.LayoutConfig(this);
        }


        /// <summary>
        /// Initialize File Box
        /// </summary>
        /// <param name="completeFileNameURIString">File complete path and file name</param>
        /// <param name="created">File created date</param>
        /// <param name="modified">File modified date</param>
        public ucFileBox(string completeFileNameURIString, DateTime created, DateTime modified)
        {
            InitializeComponent();
            Link.LayoutConfig(this);
            var uri = new Uri(completeFileNameURIString);

            //file info is encoded with an URITYPE, so to be accepted by windows,
            //it must be transformed
            this.CompleteFileName = uri.LocalPath;
            this.FilePath = Path.GetDirectoryName(CompleteFileName) + Path.DirectorySeparatorChar;
            this.FileName = Path.GetFileName(CompleteFileName);
            this.lblFileName.Text = this.FileName;

            lblFileShortPath.Text = norlero.WizardLibrary.Misc.GetShortPath(FilePath);

            lblModifiedDate.Text = modified.Date.ToShortDateString();

            picAssociatedIcon.Image = norlero.WizardLibrary.Thumbnail.CreateThumbnail(FilePath + FileName, WizardLibrary.Thumbnail.Thumbnailsize.sz16x16) ?? norlero.WizardLibrary.Misc.GetFileIconAsBitmap(FilePath+FileName, WizardLibrary.IconSize.ExtraLarge);
        }


        private void lblFileName_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnFileNameMouseClick != null)
            {
                OnFileNameMouseClick(this, e);
            }
        }

        private void lblFileShortPath_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnFilePathMouseClick != null)
            {
                OnFilePathMouseClick(this, e);
            }
        }
    }
}
