// Stand-in for the host Sytazo.Paint: the base of a board's multimedia tiles.
using System;
using System.IO;
using System.Windows.Controls;

namespace Sytazo.Paint
{
    public class MultimediaElement : UserControl
    {
        public Uri Source { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Throws FileNotFoundException when Source is a local file that does not exist.
        /// </summary>
        public void CheckSource()
        {
            if (Source != null && Source.IsAbsoluteUri && Source.IsFile && !File.Exists(Source.LocalPath))
                throw new FileNotFoundException("The file was not found: " + Source.LocalPath, Source.LocalPath);
        }
    }

    public class InteractiveButton : Button
    {
    }
}
