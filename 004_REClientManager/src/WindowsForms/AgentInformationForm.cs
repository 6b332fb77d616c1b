/*
 * Loads the agent's details from an XML file in a shared program-data folder into the text boxes,
 * and the photo and logo into picture boxes, when the form is constructed. The photo and logo
 * buttons let the user replace either picture through a file dialog. Save writes the text fields
 * back to the XML file and each picture as a JPEG in the same folder, then closes with an OK
 * result. The folder path is computed once and shared by the constructor and the save handler.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Edits the agent's details, photo and logo kept under %CommonAppData%\RECM\AgentInformation.
    /// </summary>
    public partial class AgentInformationForm : Form
    {
        /// <summary>
        /// Built from CommonApplicationData plus two nested folder names; it is not created here,
        /// so loading depends only on the File.Exists checks.
        /// </summary>
        private readonly string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            Globals.ProgramDataFolderName), Globals.AgentInformationFolderName);

        public AgentInformationForm()
        {
            InitializeComponent();
            string file = Path.Combine(this.folder, Globals.AgentInformationFileName);
            // With no saved XML yet, the text boxes stay empty, but the photo and logo are still
            // loaded on their own.
            if (File.Exists(file))
            {
                AgentInformation info = ObjectXMLSerializer<AgentInformation>.Load(file, SerializedFormat.Document);
                this.txtAgentName.Text = info.AgentName;
                this.txtAgentURL2.Text = info.AgentURL2;
                this.txtAgentPhoneWork.Text = info.AgentPhoneWork;
                this.txtAgentPhoneMobile.Text = info.AgentPhoneMobile;
                this.txtEMail1DisplayName.Text = info.EMail1DisplayName;
                this.txtAgentOffice.Text = info.AgentOffice;
                this.txtTeamName.Text = info.TeamName;
                this.txtSalutation.Text = info.Salutation;
            }
            // A missing image file yields null, which leaves the picture box blank.
            this.pbPhoto.Image = LoadImage(Path.Combine(this.folder, Globals.AgentInformationPhotoName));
            this.pbLogo.Image = LoadImage(Path.Combine(this.folder, Globals.AgentInformationLogoName));
        }

        // A copy, so the file stays free to be overwritten on save.
        private static Image LoadImage(string path)
        {
            if (!File.Exists(path))
                return null;
            using (Image image = Image.FromFile(path))
            {
                // The Bitmap constructor copies the pixels, and the using block then disposes the
                // file-backed image.
                return new Bitmap(image);
            }
        }

        private void PickImage(PictureBox pictureBox)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Image files|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                // Cancelling the dialog leaves the current picture as it was.
                if (ofd.ShowDialog() == DialogResult.OK)
                    pictureBox.Image = LoadImage(ofd.FileName);
            }
        }

        private void BtnPhoto_Click(object sender, EventArgs e)
        {
            PickImage(this.pbPhoto);
        }

        private void BtnLogo_Click(object sender, EventArgs e)
        {
            PickImage(this.pbLogo);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Needed on the first save, when the folder may not exist yet; it does nothing if the
            // folder already exists.
            Directory.CreateDirectory(this.folder);
            AgentInformation info = new AgentInformation();
            info.AgentName = this.txtAgentName.Text;
            info.AgentURL2 = this.txtAgentURL2.Text;
            info.AgentPhoneWork = this.txtAgentPhoneWork.Text;
            info.AgentPhoneMobile = this.txtAgentPhoneMobile.Text;
            info.EMail1DisplayName = this.txtEMail1DisplayName.Text;
            info.AgentOffice = this.txtAgentOffice.Text;
            info.TeamName = this.txtTeamName.Text;
            info.Salutation = this.txtSalutation.Text;
            ObjectXMLSerializer<AgentInformation>.Save(info, Path.Combine(this.folder, Globals.AgentInformationFileName), SerializedFormat.Document);
            // With no picture, nothing is written, so any earlier image file on disk stays.
            // Pictures are re-encoded as JPEG whatever format was picked.
            if (this.pbPhoto.Image != null)
                this.pbPhoto.Image.Save(Path.Combine(this.folder, Globals.AgentInformationPhotoName), ImageFormat.Jpeg);
            if (this.pbLogo.Image != null)
                this.pbLogo.Image.Save(Path.Combine(this.folder, Globals.AgentInformationLogoName), ImageFormat.Jpeg);
            // Lets the caller tell a save from a cancel, since the Cancel button returns
            // DialogResult.Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
