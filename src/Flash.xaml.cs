/*
 * Represents a Flash file as a WPF element that shows a preview image and opens a separate player
 * window when its play button is clicked. ShowFlashPlayer first raises a bubbling Creating event
 * so outside handlers can set IsFlashActiveOk to false and stop the window from opening. Otherwise
 * it posts an interaction event through PostEventAction and then either creates and shows the
 * window, raising a Created event, or replays the window that is already open. The window
 * reference is cleared when that window closes, so the next click creates a new one. GetSaveInfo
 * and SetSaveInfo copy the source, name and size to and from FlashSaveInfo.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Sytazo.Storage;

namespace Sytazo.Paint.FlashPlayer
{
    /// <summary>
    /// Flash.xaml 的交互逻辑
    /// </summary>
    [TransformAttribute(PermittedTransforms.Translatable | PermittedTransforms.UniformScalable | PermittedTransforms.Rotatable)]
    public partial class Flash : MultimediaElement, ISavable<FlashSaveInfo>, ITransformSensitive
    {
        /// <summary>
        /// 定义不依赖其他文件的路由事件
        /// </summary>
        public delegate void FlashWindowCreatedEventHandler(object sender, FlashWindowCreatedEventHandlerArgs args);

        /// <summary>
        /// Both events bubble, so ancestors of this element can handle them without holding a
        /// reference to it.
        /// </summary>
        public static readonly RoutedEvent FlashWindowCreatedEvent = EventManager.RegisterRoutedEvent("FlashWindowCreatedEvent", RoutingStrategy.Bubble, typeof(FlashWindowCreatedEventHandler), typeof(Flash));

        /// <summary>
        /// Adding or removing a handler here goes through the routed-event system rather than a
        /// delegate field.
        /// </summary>
        public event FlashWindowCreatedEventHandler FlashWindowCreated
        {
            add { AddHandler(FlashWindowCreatedEvent, value); }
            remove { RemoveHandler(FlashWindowCreatedEvent, value); }
        }

        /// <summary>
        /// 定义依赖其他插件的路由事件
        /// </summary>
        public delegate void FlashWindowCreatingEventHandler(object sender, FlashWindowCreatingEventHandlerArgs args);

        public static readonly RoutedEvent FlashWindowCreatingEvent = EventManager.RegisterRoutedEvent("FlashWindowCreatingEvent", RoutingStrategy.Bubble, typeof(FlashWindowCreatingEventHandler), typeof(Flash));

        public event FlashWindowCreatingEventHandler FlashWindowCreating
        {
            add { AddHandler(FlashWindowCreatingEvent, value); }
            remove { RemoveHandler(FlashWindowCreatingEvent, value); }
        }
        
        /// <summary>
        /// Holds at most one player window and is null while no window is open.
        /// </summary>
        private FlashPlayerWindow _flashPlayerWindow;

        public Size FlashSize { get; set; }

        public Window FlashPlayerOwner { get; set; }

        //作为一个扩展功能，允许插件配置发送互动事件
        public Action<String> PostEventAction { get; set; }

        //是否允许点击时打开flash播放器
        public bool IsFlashActiveOk { get; set; } = true;

        //绑定互动事件名称是否是Iwb特性
        //在不同解决方案中，配置PostEvent的方法内部需要转换事件类型
        //这里之所以需要设置这一属性，是历史原因遗留的问题
        public bool IsIwb { get; set; } = true;

        //是否需要自动加上事件前缀
        //在不同解决方案中，配置PostEvent的方法内部可能有扩展过的自定义行为
        public bool IsNeedEventPrefix { get; set; } = true;

        //构造函数
        public Flash()
        {
            InitializeComponent();
        }

        //通过flash文件路径构造
        public Flash(string filePath)
            : this(new Uri(filePath))
        { }

        //通过flash文件地址构造
        public Flash(Uri filePath)
            : this()
        {
            // Source is assigned before FileName; for a path ending in "b.swf", FileName becomes
            // "b.swf".
            Source = filePath;
            FileName = System.IO.Path.GetFileName(filePath.LocalPath);
        }

        /// <summary>
        /// 显示flash播放器窗体，如果未创建flash播放器，则实例化
        /// </summary>
        public void ShowFlashPlayer()
        {
            //弹出前，引发事件，供外部功能（如蜡笔）拦截是否允许弹出
            RaiseEvent(new FlashWindowCreatingEventHandlerArgs(FlashWindowCreatingEvent, this));

            //判断flash窗体是否允许弹出
            if (IsFlashActiveOk == false)
                return;

            //引发互动事件
            PostEvent("Flash_Play");

            //如果flash容器窗体为空，则实例化
            if (_flashPlayerWindow == null)
            {
                // The window receives this element and the current IsIwb value, which it uses when
                // it is created.
                _flashPlayerWindow = new FlashPlayerWindow(this, IsIwb);

                //引发flash窗体创建完成事件
                RaiseEvent(new FlashWindowCreatedEventHandlerArgs(FlashWindowCreatedEvent, this, _flashPlayerWindow));

                // The Created event has already run before Show, so its handlers can act on the
                // window before it appears.
                _flashPlayerWindow.Show();
                // Without this reset, a later click would call RePlay on a window that has already
                // been closed.
                _flashPlayerWindow.Closing += (ss, ee) =>
                {
                    //当关闭播放器窗体时，将引用重新设为空引用
                    //再次点击Flash时，将实例化新的播放器窗体
                    _flashPlayerWindow = null;
                };
            }
                
            //第二次点击Flash时，使播放器重播
            else
                _flashPlayerWindow.RePlay();
        }

        public FlashSaveInfo GetSaveInfo()
        {
            // If FlashSize was never set, it is the default Size, so the saved width and height
            // are both 0.
            return new FlashSaveInfo()
            {
                Source = (Sytazo.Storage.Standard.Uri)Source,
                FlashName = FileName,
                FlashWidth=FlashSize.Width,
                FlashHeight = FlashSize.Height,
            };
        }

        public void SetSaveInfo(FlashSaveInfo saveInfo)
        {
            // CheckSource runs right after Source is restored and before the name and size are
            // applied.
            Source = (Uri)saveInfo.Source;
            CheckSource();

            FileName = saveInfo.FlashName;
            // Rebuilds the size from the two saved numbers, for example 640 and 480 become
            // Size(640, 480).
            FlashSize = new Size(saveInfo.FlashWidth, saveInfo.FlashHeight);
        }

        #region ITransformSensitive 成员

        /// <summary>
        /// Transform notifications are accepted and ignored, so moving, scaling or rotating has no
        /// effect on playback.
        /// </summary>
        public void TransformStarted(TransformRoutedEventArgs args)
        {
        }

        public void TransformCompleted(TransformRoutedEventArgs args)
        { 
        }

        #endregion

        private void PlayButton_OnClick(object sender, RoutedEventArgs e)
        {
            ShowFlashPlayer();
        }

        /// <summary>
        /// While the pointer is over the button, the play image replaces the Flash preview; leaving
        /// the button reverses this.
        /// </summary>
        private void PlayButton_OnMouseEnter(object sender, MouseEventArgs e)
        {
            PlayImage.Visibility = Visibility.Visible;
            FlashImage.Visibility = Visibility.Hidden;
        }

        private void PlayButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            FlashImage.Visibility = Visibility.Visible;
            PlayImage.Visibility = Visibility.Hidden;
        }

        //内部仅用于判断是否使用PostEvent方法
        //用于规避不同解决方案中，调用PostEvent的安全问题
        public void PostEvent(string eventId)
        {
            // When no action is configured, the event is dropped before any prefix is added.
            if (PostEventAction == null)
                return;

            //预处理eventId
            if (IsNeedEventPrefix)
            {
                // With the prefix on, "Flash_Play" becomes "Dm_Flash_Play" when IsIwb is true and
                // "Em_Flash_Play" when it is false; with the prefix off, the id is passed on
                // unchanged.
                if (IsIwb)
                    eventId = "Dm_" + eventId;
                else
                    eventId = "Em_" + eventId;
            }

            //引发外部类配置的互动方法
            PostEventAction.Invoke(eventId);
        }
    }

    /// <summary>
    /// The Flash is the event source, and the newly created window travels with the event.
    /// </summary>
    public class FlashWindowCreatedEventHandlerArgs : RoutedEventArgs
    {
        public FlashPlayerWindow FlashPlayerWindow { get; set; }

        public FlashWindowCreatedEventHandlerArgs(RoutedEvent routedEvent, Flash flash, FlashPlayerWindow window) : base(routedEvent, flash)
        {
            this.FlashPlayerWindow = window;
        }
    }

    public class FlashWindowCreatingEventHandlerArgs : RoutedEventArgs
    {
        /// <summary>
        /// Carries only the source Flash, so handlers can reach it to change IsFlashActiveOk.
        /// </summary>
        public FlashWindowCreatingEventHandlerArgs(RoutedEvent routedEvent, Flash flash) : base(routedEvent, flash)
        { }
    }
}
