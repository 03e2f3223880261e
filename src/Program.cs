/*
 * Chooses between an unattended run and the setup window. If a command-line argument is given and
 * the stored settings name an existing folder and an existing file, the export runs once and the
 * program exits. Otherwise a prompt is shown and Form2 opens so the user can pick both paths.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RobotFoldersToXml
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main( string[] args )
        {
            

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The contents of the arguments are ignored: only their presence selects the
            // unattended path.
            if (args.Length > 0 && Properties.Settings.Default.GalleryFolder != null && Properties.Settings.Default.saveFile != null && Properties.Settings.Default.GalleryFolder != "" && Properties.Settings.Default.saveFile != "" && Directory.Exists(Properties.Settings.Default.GalleryFolder) && File.Exists(Properties.Settings.Default.saveFile))
            {
                XMLHandler xml = new XMLHandler();
                try
                {
                    xml.start();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Select gallery folder and then the applist.xml to save in.");
                Application.Run(new Form2());
            }
        }

        
    }
}
