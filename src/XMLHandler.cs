/*
 * Turns a gallery directory tree into menu entries for an apploader XML file. start builds a
 * RoboFolder tree from the stored gallery folder by recursive indexing, and each visited folder
 * gets its own index files. save then renders the tree as one nested app element and merges it
 * into the settings file. An existing entry whose name matches the root folder's name is replaced,
 * and otherwise the new entry is appended. Both paths come from Properties.Settings.Default and
 * are read at call time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace RobotFoldersToXml
{
    public class XMLHandler
    {

        
        public class RoboFolder
        {
            public string name;
            public string path;
            public RoboFolder Parent;
            /// <summary>
            /// Walks up the Parent links, so the result is relative to the root's parent directory.
            /// For example, root "Gallery" with child "Trips" and grandchild "2010" gives
            /// "Gallery/Trips/2010/" for the grandchild.
            /// </summary>
            public string getFullPath()
            {
                if (Parent != null)
                    return Parent.getFullPath() + name + "/";
                else
                    return name + "/";
            }
            public List<RoboFolder> folders = new List<RoboFolder>();
            public List<string> videos = new List<string>();
            public List<string> photos = new List<string>();
            public List<SlideShow> presentations = new List<SlideShow>();
            /// <summary>
            /// index sets this when the folder directly holds photos, videos or presentations, and
            /// writeToXML uses it to add a "This folder" entry.
            /// </summary>
            public Boolean hasContent = false;
            
        }
        /// <summary>
        /// A subfolder treated as a slideshow. Its photos are stored relative to the parent folder,
        /// for example "P1 - Intro/a.jpg".
        /// </summary>
        public class SlideShow
        {
            public string name;
            public RoboFolder Parent;
            public List<string> photos = new List<string>();
        }
        

        

        /// <summary>
        /// Extensions are matched exactly by List.Contains, so ".JPG" or ".FLV" files are not
        /// indexed.
        /// </summary>
        public List<string> videoExtensions = new List<string> { ".flv" };
        public List<string> imageExtensions = new List<string> { ".jpg", ".gif",".png" };

       
        public RoboFolder root;
        #region Methods
        public void start()
        {
            // A new root on every call, so repeated runs do not add to the previous tree.
            root = new RoboFolder();
            root.path = Properties.Settings.Default.GalleryFolder;
            index(root);
            save();
        }

        private void save()
        {
            string saveFile= Properties.Settings.Default.saveFile;
            

            XmlDocument xml = new XmlDocument();
            string xmlString = writeToXML(root);


            // Settings file
            XmlDocument settingsFile = new XmlDocument();
            settingsFile.Load(saveFile);
            // The file must contain /apploader/apps. Without it parentNode is null and the loop
            // below throws, which the callers report in a message box.
            XmlNode parentNode = settingsFile.SelectSingleNode("/apploader/apps");

            xml.LoadXml(xmlString);
            XmlNode nodeToCopy=null;
            bool foundNode=false;
            // A child matches when the trimmed text of its first child equals the root folder
            // name. Children with no first child throw, and the exception is swallowed. If several
            // children match, the last one is replaced.
            foreach (XmlNode child in parentNode)
            {
                try
                {
                    Console.WriteLine(child.FirstChild.InnerText);
                    if (child.FirstChild.InnerText.Trim() == root.name)
                    {
                        foundNode = true;

                        nodeToCopy = child;

                    }
                }
                catch (Exception)
                {
                }

            }
            if (foundNode == true)
            {
                // ImportNode is required because the new element belongs to a different
                // XmlDocument than parentNode.
                parentNode.ReplaceChild(settingsFile.ImportNode(xml.DocumentElement, true), nodeToCopy);


            }
            else
            {

                parentNode.AppendChild(settingsFile.ImportNode(xml.DocumentElement, true));
            }
            settingsFile.Save(saveFile);


        }

        /// <summary>
        /// Builds the XML as a string, recursing into subfolders. Names and paths are escaped with
        /// SecurityElement.Escape. A leaf folder yields only name, url and parameter. A folder with
        /// subfolders also gets a nested apps list.
        /// </summary>
        private string writeToXML(RoboFolder root)
        {
            string res = "";
            res += "<app>";
            res+=("<name>" + System.Security.SecurityElement.Escape(root.name) + "</name>");
            res += ("<url>Photo.swf</url>");
            res += ("<parameter>local/" + System.Security.SecurityElement.Escape(root.getFullPath()) + "</parameter>");
            if (root.folders.Count > 0)
            {
                res += ("<apps>");
                // Without this entry, files held directly in a folder that also has subfolders
                // would have no menu item.
                if (root.hasContent == true)
                {
                    res += ("<app>");
                    res += ("<name>This folder</name>");
                    res += ("<url>Photo.swf</url>");
                    res += ("<parameter>local/" + System.Security.SecurityElement.Escape(root.getFullPath()) + "</parameter>");
                    res += "</app>";
                }
                foreach (RoboFolder child in root.folders)
                {
                    res += writeToXML(child);
                }
                
                res += ("</apps>");
                
               
            }
            res += "</app>";


            return res;
        }


        private void index(RoboFolder folder)
        {
            
            DirectoryInfo di = new DirectoryInfo(folder.path);
            // The name must be set before the children are indexed, because their getFullPath
            // calls read it.
            folder.name = di.Name;
            indexFiles(folder);
            indexPresentations(folder);

            // Index files are written in every folder, even when the folder is empty.
            writeIndex(folder);
            if (folder.photos.Count > 0 || folder.videos.Count > 0 || folder.presentations.Count>0)
                folder.hasContent = true;

            string[] folders = Directory.GetDirectories(folder.path);
            foreach (string path in folders)
            {
                
                DirectoryInfo p = new DirectoryInfo(path);
                Boolean found=false;
                // Subfolders already indexed as slideshows are matched by name and not descended
                // into, so their images appear only inside the slideshow.
                foreach (SlideShow slideshow in folder.presentations)
                {
                    if(slideshow.name==p.Name)
                        found=true;
                }
                if (!found)
                {
                    RoboFolder child = new RoboFolder();
                    child.Parent = folder;
                    child.path = path;
                    folder.folders.Add(child);
                    index(child);
                }
            }


        }


        private void writeIndex(RoboFolder folder)
        {
            // FileMode.Create overwrites any existing file. images.xml and videos.xml hold one
            // bare file name per line, not XML markup.
            TextWriter tsw = new StreamWriter(new FileStream(folder.path + Path.AltDirectorySeparatorChar + "images.xml", FileMode.Create));
            foreach (string photo in folder.photos)
            {
                tsw.WriteLine(photo);
            }
            tsw.Close();
            TextWriter tswv = new StreamWriter(new FileStream(folder.path + Path.AltDirectorySeparatorChar + "videos.xml", FileMode.Create));
            foreach (string video in folder.videos)
            {
                tswv.WriteLine(video);
            }
            tswv.Close();

            TextWriter tswslides = new StreamWriter(new FileStream(folder.path + Path.AltDirectorySeparatorChar + "presentations.xml", FileMode.Create));
            tswslides.WriteLine("<presentationLoader> <presentations> ");
            foreach (SlideShow slideshow in folder.presentations)
            {
                tswslides.WriteLine("<slideshow name=\""+System.Security.SecurityElement.Escape(slideshow.name)+"\">");
                foreach (string photo in slideshow.photos)
                {
                    tswslides.WriteLine("<slide>" + System.Security.SecurityElement.Escape(photo) + "</slide> ");
                }
                tswslides.WriteLine("</slideshow >");
            }
                tswslides.WriteLine("</presentations> </presentationLoader> ");
            
            tswslides.Close();
            
            

        }

       





        private void indexPresentations(RoboFolder folder)
        {
            string[] folders = Directory.GetDirectories(folder.path);
            foreach (string path in folders)
            {

                
                DirectoryInfo di = new DirectoryInfo(path);
                // The check is case-sensitive, so a folder named "p1 - Intro" stays an ordinary
                // subfolder. Only images directly inside the slideshow folder are collected.
                if(di.Name.StartsWith("P") && di.Name.Contains(" - ")){

                    SlideShow presentation = new SlideShow();
                    presentation.Parent = folder;
                
               
                    presentation.name = di.Name;
                    string[] files = Directory.GetFiles(path);
                    foreach(string file in files){
                        if (imageExtensions.Contains(Path.GetExtension(file)))
                            presentation.photos.Add(presentation.name + "/" + Path.GetFileName(file));
                    }



                
                folder.presentations.Add(presentation);
                }

            }


        }



        private void indexFiles(RoboFolder folder)
        {


            // Only files at the top level are read, and a file matching neither extension list is
            // ignored.
            string[] files = Directory.GetFiles(folder.path);

            foreach (string file in files)
            {
                Console.Out.WriteLine(Path.GetExtension(file));
                if (videoExtensions.Contains(Path.GetExtension(file)))
                    folder.videos.Add(Path.GetFileName(file));

                if (imageExtensions.Contains(Path.GetExtension(file)))
                    folder.photos.Add(Path.GetFileName(file));
            }


        }
        #endregion
    }
}
