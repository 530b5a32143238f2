/*
 * Stores a favorite's title, address, description and category and writes it as an XML file named
 * after its title inside a given folder. serialize creates the folder if needed, shortens long
 * titles for the file name, refuses names that resolve outside the folder and never overwrites an
 * existing file.
 */
using System;
using System.IO;
namespace LANTELIN.business
{
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// The public read/write properties marked XmlAttribute are written by XmlSerializer as
    /// attributes of the root element.
    /// </summary>
    [Serializable]
    public class favorites
    {
        private string _title;
        private string _address;
        private string _description;
        private string _category;
        [XmlAttribute()]
        public string title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }
        [XmlAttribute()]
        public string adress
        {
            get
            {
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }
        [XmlAttribute()]
        public string description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        [XmlAttribute()]
        public string category
        {
            get
            {
                return this._category;
            }
            set
            {
                this._category = value;
            }
        }

        /// <summary>
        /// Returns true only when a new file was written; false means the name escaped the folder
        /// or the file already existed.
        /// </summary>
        public bool serialize(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string file = Path.Combine(path, this.title + ".xml");
            // Example: a 150-character title gives a file named from its first 120 characters plus
            // ".xml", so titles sharing those characters collide.
            if (this.title.Length > 120)
            {
                file = Path.Combine(path, this.title.Substring(0, 120) + ".xml");
            }
            // A title that leads out of the folder, such as "../Home", is refused.
            if (!Path.GetFullPath(file).StartsWith(Path.GetFullPath(path + Path.DirectorySeparatorChar), StringComparison.Ordinal))
            {
                return false;
            }
            if (!File.Exists(file))
            {
                // base.GetType() gives the runtime type, so a derived class also writes its own
                // members.
                XmlSerializer serial = new XmlSerializer(base.GetType());
                StreamWriter writer = new StreamWriter(file);
                try
                {
                    serial.Serialize(writer, this);
                }
                finally
                {
                    // Closing in finally releases the file even when Serialize throws, though a
                    // partly written file may remain.
                    writer.Close();
                }
                return true;
            }
            return false;
        }


    }
}
