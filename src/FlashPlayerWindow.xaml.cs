using System;
using System.Windows;

namespace Sytazo.Paint.FlashPlayer
{
    /// <summary>
    /// The window that plays a Flash tile's file. WPF's WebBrowser hands the .swf to the system's
    /// Flash player.
    /// </summary>
    public partial class FlashPlayerWindow : Window
    {
        private readonly Uri _source;

        //与创建它的Flash元素相同的互动事件命名
        public bool IsIwb { get; }

        public FlashPlayerWindow(Flash flash, bool isIwb)
        {
            InitializeComponent();

            _source = flash.Source;
            IsIwb = isIwb;
            Owner = flash.FlashPlayerOwner;
            Title = flash.FileName;

            //未设置flash尺寸时，使用窗体的默认尺寸
            if (flash.FlashSize.Width > 0 && flash.FlashSize.Height > 0)
            {
                Width = flash.FlashSize.Width;
                Height = flash.FlashSize.Height;
            }

            RePlay();
        }

        /// <summary>
        /// 从头重播flash
        /// </summary>
        public void RePlay()
        {
            FlashBrowser.Navigate(_source);
        }
    }
}
