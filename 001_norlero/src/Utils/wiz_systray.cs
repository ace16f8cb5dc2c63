/*
 * Wraps a WinForms NotifyIcon with three behaviours: switching between a light and a dark icon or
 * blinking between them, telling single from double left clicks, and showing balloon tips. Callers
 * set the look through ChangeIconState, which stores the state and raises OnIconStateChange. The
 * handler wired in the constructor then either stops the animation or calls Animate, which drives
 * TimerProc on a 300 ms timer. Left mouse presses feed a second 300 ms timer, whose tick decides
 * which click event to raise. Dispose stops both timers, then hides and releases the icon.
 */
using norlero.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace norlero.Utils
{
    public class wiz_systray : IDisposable
    {
        /// <summary>
        /// Shared by the blink timer and the double-click window. Each icon frame lasts 300 ms, and
        /// a second press must land within 300 ms of the first.
        /// </summary>
        const int K_TIMER_INTERVAL = 300;
        /// <summary>
        /// Balloon timeout in milliseconds, passed to ShowBalloonTip.
        /// </summary>
        const int K_TIMEOUT_NOTIFICATION = 10000;

        Icon[] iconArray;
        private NotifyIcon notifyIcon = new NotifyIcon();
        public ContextMenuStrip custom_contextMenu = new ContextMenuStrip();
        /// <summary>
        /// Icon restored when a blink run ends. The Normal and Shadow states set resource icons
        /// directly instead.
        /// </summary>
        Icon mainIcon;
        Timer iconTimer;

        IconState state;

        /// <summary>
        /// Index of the next frame to show from iconArray.
        /// </summary>
        int iconCounter;
        /// <summary>
        /// Number of full dark-then-white cycles to run, or -1 for no limit.
        /// </summary>
        int totalAnimations;
        /// <summary>
        /// Cycles completed in the current run.
        /// </summary>
        int animationCounter;
        /// <summary>
        /// True while a blink run is in progress. Animate ignores new requests while it is set, and
        /// TimerProc stops the timer on the first tick after it is cleared.
        /// </summary>
        bool keepAnimationAlive;

        /// <summary>
        /// isFirstClick is true while no click window is open, and isDoubleClick records a further
        /// left press inside that window.
        /// </summary>
        bool isFirstClick = true;
        bool isDoubleClick = false;

        Timer doubleClickTimer = new Timer();

        #region Event Handlers
        public delegate void IconStateChange(int numAnimations);

        public event IconStateChange OnIconStateChange;
        public event EventHandler BalloonTipClicked;
        public event EventHandler MouseClicked;
        public event EventHandler MouseDoubleClicked;
        #endregion

        #region Public Methods
        public void ChangeIconState(IconState newState, int numAnimations = -1)
        {
            // The state must be stored before the event fires, because IconStateChangeHandler
            // reads this field rather than taking the state as an argument. numAnimations only
            // matters for Blinking.
            state = newState;

            OnIconStateChange?.Invoke(numAnimations);
        }

        #endregion

        #region Constructor/Destructor

        public wiz_systray(bool visible, string tipMessage, Icon icon, ContextMenuStrip contextMenu)
        {
            // The class subscribes to its own event, so any outside subscribers to
            // OnIconStateChange run alongside this built-in handler.
            OnIconStateChange += this.IconStateChangeHandler;
            notifyIcon.BalloonTipClicked += this.NotifyIcon_BalloonTipClicked;
            notifyIcon.MouseDown += this.NotifyIcon_MouseDown;

            LoadIcons();

            notifyIcon.Visible = visible;
            mainIcon = icon;
            InitializeNotifyIcon(tipMessage, icon, contextMenu);

            InitializeIconTimer();
            InitializeDoubleclickTimer();
        }

        void InitializeIconTimer()
        {
            iconTimer = new Timer() { Interval = K_TIMER_INTERVAL };
            iconTimer.Tick += new EventHandler(this.TimerProc);
        }

        void InitializeDoubleclickTimer()
        {
            doubleClickTimer.Interval = K_TIMER_INTERVAL;
            doubleClickTimer.Tick += doubleClickTimer_Tick;
        }

        void InitializeNotifyIcon(string tipMessage, Icon icon, ContextMenuStrip contextMenu)
        {
            notifyIcon.Icon = icon;
            notifyIcon.Text = tipMessage;
            notifyIcon.ContextMenuStrip = contextMenu;
        }
        #endregion

        #region EventHandlers
        void NotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            BalloonTipClicked?.Invoke(sender, e);
        }

        void NotifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // Only left presses are tracked.
            if (e.Button == MouseButtons.Left)
            {
                if (isFirstClick)
                {
                    isFirstClick = false;
                    // The first press opens a 300 ms window, and later presses during it only set
                    // isDoubleClick. So three quick presses still produce a single double-click
                    // event.
                    doubleClickTimer.Start();
                }
                else
                {
                    isDoubleClick = true;
                }
            }
        }

        void doubleClickTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each window end in exactly one click event. The flags are then
            // reset so the next press opens a fresh window.
            doubleClickTimer.Stop();
            if (isDoubleClick)
            {
                MouseDoubleClicked?.Invoke(sender, e);
            }
            else
            {
                MouseClicked?.Invoke(sender, e);
            }
            isFirstClick = true;
            isDoubleClick = false;
        }
        #endregion

        public void ShowBallonNotification(string tipMessage, string tipTitle = "")
        {
            // Blank messages show nothing, and a blank title falls back to the icon's tooltip
            // text.
            if (!string.IsNullOrWhiteSpace(tipMessage))
            {
                if (string.IsNullOrWhiteSpace(tipTitle))
                {
                    tipTitle = this.notifyIcon.Text;
                }

                notifyIcon.ShowBalloonTip(K_TIMEOUT_NOTIFICATION, tipTitle, tipMessage, ToolTipIcon.Info);
            }
        }

        #region Dispose Methods
        public void Dispose()
        {
            // Call the 'protected' Dispose method with a parameter of 'true'
            // to specify deterministic cleanup
            Dispose(true);

            // Tell the GC to not finalize this object, since we have already done the
            // cleanup here
            GC.SuppressFinalize(this);
        }

        // The destructor will be called by the GC to clean up unmanaged resources
        ~wiz_systray()
        {
            // Call the 'protected' Dispose method with a parameter of 'false'
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases anything; the finalizer path does nothing
            // here.
            if (disposing)
            {
                // If cleaning up from the Dispose method, clean up any
                // managed objects
                this.OnIconStateChange -= this.IconStateChangeHandler;
                this.iconTimer.Tick -= new EventHandler(this.TimerProc);

                this.iconTimer.Dispose();
                this.doubleClickTimer.Dispose();
                this.custom_contextMenu.Dispose();
                // Hiding before disposing takes the icon out of the notification area at once.
                this.notifyIcon.Visible = false;
                this.notifyIcon.Dispose();
            }
        }
        #endregion 

        #region Animation
        public void Animate(int nTimes = -1)
        {
            if (!keepAnimationAlive)
            {
                // Only -1 (endless) or a positive count starts a run. Zero and other negatives are
                // ignored, as is any call while a run is already active.
                if ((nTimes == -1 || nTimes > 0))
                {
                    totalAnimations = nTimes;
                    iconCounter = animationCounter = 0;
                    keepAnimationAlive = true;
                    iconTimer.Start();
                }
            }
        }

        #region Timer Events
        void LoadIcons()
        {
            iconArray = new Icon[2];
            iconArray[0] = Resources.icon_dark;
            iconArray[1] = Resources.icon_white;
        }

        void TimerProc(object sender, EventArgs e)
        {
            // The stop happens one tick after keepAnimationAlive is cleared, so the last frame
            // stays visible for one interval before mainIcon is restored.
            if (!keepAnimationAlive)
            {
                iconTimer.Stop();
                iconCounter = 0;
                animationCounter = 0;
                notifyIcon.Icon = mainIcon;
                return;
            }

            // Each tick shows one frame. With nTimes 3, ticks 1 and 2 show dark then white and
            // complete cycle 1. After tick 6, animationCounter reaches 3 and the run is marked
            // finished, and tick 7 restores mainIcon.
            notifyIcon.Icon = iconArray[iconCounter++];
            if (iconCounter == iconArray.Length)
            {
                iconCounter = 0;
                animationCounter++;
            }

            // With totalAnimations at -1 this never matches, so an endless run continues until a
            // Normal or Shadow state stops it.
            if(animationCounter == totalAnimations && totalAnimations != -1)
            {
                animationCounter = 0;
                totalAnimations = 0;
                keepAnimationAlive = false;
            }
        }
        #endregion

        #endregion

        #region Event Handlers

        protected void IconStateChangeHandler(int numAnimations)
        {
            // Normal and Shadow stop any blink and pin the white or the dark icon. Blinking starts
            // a run only if none is active, and any other state changes nothing.
            switch (state)
            {
                case IconState.Normal:
                    keepAnimationAlive = false;
                    iconTimer.Stop();
                    notifyIcon.Icon = Resources.icon_white;
                    break;
                case IconState.Shadow:
                    keepAnimationAlive = false;
                    iconTimer.Stop();
                    notifyIcon.Icon = Resources.icon_dark;
                    break;
                case IconState.Blinking:
                    Animate(numAnimations);
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
