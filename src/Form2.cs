/*
 * Lets the user pick the gallery folder and the target XML file through dialogs, and stores each
 * choice in the user settings. Picking the target file also runs the XMLHandler export at once,
 * and any exception from it is shown in a message box.
 */
using System;
using System.Windows.Forms;

namespace RobotFoldersToXml
{
    public partial class Form2 : Form
    {
        public XMLHandler xmlHandler = new XMLHandler();

        public Form2()
        {
            InitializeComponent(); 
        }

        private void findFolderDialog_Click(object sender, EventArgs e)
        {
            // A cancelled dialog keeps the stored path.
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
                return;
            // Saving persists the folder so that a later launch with arguments can reuse it
            // without this window.
            Properties.Settings.Default.GalleryFolder = folderBrowserDialog1.SelectedPath;
            Properties.Settings.Default.Save();
            

        }

        private void SaveXMLDialog_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            // The setting is assigned before start because XMLHandler reads the target path from
            // the settings, not from this dialog.
            Properties.Settings.Default.saveFile = saveFileDialog1.FileName;
            Properties.Settings.Default.Save();
            try
            {
                xmlHandler.start();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
