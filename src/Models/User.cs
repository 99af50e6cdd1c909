/*
 * A user account with a role, an active flag and a logo kept as a base64 string; logoImage decodes
 * that string into a WPF image.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace TelemetryManager.Models
{
    /*Clasa pentru utilizatori*/
    class User
    {
        public int id { get; set; }
        public string username { get; set; }
        public string name { get; set; }
        public bool active { get; set; }
        public Role role { get; set; }
        public string logo { get; set; }

        
        /// <summary>
        /// Decodes and builds a new BitmapImage on every read; a null logo gives null, while text
        /// that is not valid base64 throws FormatException.
        /// </summary>
        public BitmapImage logoImage
        {
            get
            {
                if (logo == null) return null;
                byte[] bytes = Convert.FromBase64String(logo);
                var image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = new MemoryStream(bytes);
                image.EndInit();
                return image;
            }
        }
    }
}
