using System;
using System.IO;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Sytazo.Paint.FlashPlayer.Example
{
    /// <summary>
    /// Does the host's part for a Flash tile: places one on a window for the .swf file given, and
    /// restores a second one from its save info.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            //Flash的字符串构造函数需要绝对路径
            var path = Path.GetFullPath(args[0]);

            var window = new Window();
            var flash = new Flash(path)
            {
                FlashSize = new Size(550, 400),
                FlashPlayerOwner = window,
                PostEventAction = eventId => Console.WriteLine(eventId)
            };

            //如宿主重新打开白板时那样，由保存信息还原第二个Flash
            var restoredFlash = new Flash();
            restoredFlash.SetSaveInfo(flash.GetSaveInfo());

            var tiles = new UniformGrid { Columns = 2 };
            tiles.Children.Add(flash);
            tiles.Children.Add(restoredFlash);
            window.Content = tiles;

            new Application().Run(window);
        }
    }
}
