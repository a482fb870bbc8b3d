/*
 * Lays its children side by side, each the pager's full size, and shows one at a time by scrolling
 * the whole group horizontally to currentScreen times the width. OnInterceptTouchEvent takes over
 * a gesture once it moves mostly sideways past TouchSlop, and OnTouchEvent then decides on finger
 * up whether to go one screen left, right or back. Every change passes through SetCurrentScreen,
 * which clamps the index and scrolls at once. Both touch handlers share downX, downY and
 * isDragging.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace lorvetia
{
    /// <summary>
    /// Raised with EventArgs.Empty; CurrentScreen tells which screen was reached.
    /// </summary>
    public delegate void ScreenChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 左右滑动分屏容器：每个子视图占满一屏，手指左右滑动切换到相邻一屏
    /// （Android HorizontalPager 控件的 C# 版）
    /// </summary>
    public class HorizontalPager : ViewGroup
    {
        /// <summary>
        /// 手指移动超过此距离才算横向拖动（像素）
        /// </summary>
        private const int TouchSlop = 16;

        /// <summary>
        /// Index of the visible child, clamped by SetCurrentScreen and applied again on every
        /// layout.
        /// </summary>
        private int currentScreen = 0;
        /// <summary>
        /// Where the last Down landed; later moves are measured from this point.
        /// </summary>
        private float downX;
        private float downY;
        /// <summary>
        /// True once the current gesture counts as a sideways drag; cleared on each Down, Up and
        /// Cancel.
        /// </summary>
        private bool isDragging = false;

        /// <summary>
        /// 滑动（或 SetCurrentScreen(n, true) 的动画切换）停在某一屏后触发
        /// </summary>
        public event ScreenChangedEventHandler ScreenChanged;

        public HorizontalPager(Context context)
            : base(context)
        {
        }

        public HorizontalPager(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// 当前显示的是第几屏（从0开始）
        /// </summary>
        public int CurrentScreen
        {
            get { return currentScreen; }
        }

        /// <summary>
        /// 切换到指定屏。animate 为 true 时如同滑过去，停下后触发 ScreenChanged；为 false 时直接跳过去，不触发
        /// </summary>
        public void SetCurrentScreen(int screen, bool animate)
        {
            // Clamps into range, e.g. 5 with 3 children becomes 2 and -1 becomes 0; with no
            // children the upper bound is -1 and Max turns it into 0.
            currentScreen = Math.Max(0, Math.Min(screen, ChildCount - 1));
            // The offset is the index times the width, e.g. screen 2 at width 480 scrolls to x
            // 960; before the first layout Width is 0, and OnLayout repeats the scroll once the
            // size is known.
            ScrollTo(currentScreen * Width, 0);
            if (animate)
            {
                // Fires even when the index did not change, as when a swipe snaps back to the same
                // screen.
                OnScreenSettled();
            }
        }

        private void SnapToScreen(int screen)
        {
            SetCurrentScreen(screen, true);
        }

        private void OnScreenSettled()
        {
            if (ScreenChanged != null)
            {
                ScreenChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            for (int i = 0; i < ChildCount; i++)
            {
                // Each child gets the pager's own measure specs, so every child is sized as one
                // full screen.
                GetChildAt(i).Measure(widthMeasureSpec, heightMeasureSpec);
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int width = r - l;
            int height = b - t;
            for (int i = 0; i < ChildCount; i++)
            {
                // Child i spans i*width to (i+1)*width, e.g. at width 480 child 1 covers 480 to
                // 960.
                GetChildAt(i).Layout(i * width, 0, (i + 1) * width, height);
            }
            ScrollTo(currentScreen * width, 0);
        }

        /// <summary>
        /// 横向拖动时把触摸事件从子视图（列表、网页）截过来
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    downX = ev.GetX();
                    downY = ev.GetY();
                    isDragging = false;
                    break;
                case MotionEventActions.Move:
                    // A move counts as a drag only when it is past TouchSlop and more horizontal
                    // than vertical, so vertical scrolling stays with the child, e.g. dx 20 with
                    // dy 30 is not a drag.
                    float dx = Math.Abs(ev.GetX() - downX);
                    if (dx > TouchSlop && dx > Math.Abs(ev.GetY() - downY))
                    {
                        isDragging = true;
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    isDragging = false;
                    break;
            }
            // Returning true hands the rest of the gesture to OnTouchEvent; until then the
            // children receive the events.
            return isDragging;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                // When a gesture is intercepted midway no Down arrives here, so the downX saved
                // during interception still applies.
                case MotionEventActions.Down:
                    downX = ev.GetX();
                    downY = ev.GetY();
                    isDragging = false;
                    break;
                case MotionEventActions.Move:
                    if (Math.Abs(ev.GetX() - downX) > TouchSlop)
                    {
                        isDragging = true;
                    }
                    break;
                case MotionEventActions.Up:
                    //拖过四分之一屏宽即翻到相邻一屏，否则弹回本屏
                    float moved = ev.GetX() - downX;
                    // At width 480 a flip needs 120 px; before layout the threshold falls back to
                    // 64 px.
                    int threshold = Width > 0 ? Width / 4 : TouchSlop * 4;
                    // A tap that barely moved changes nothing and raises no ScreenChanged.
                    if (isDragging || Math.Abs(moved) > TouchSlop)
                    {
                        // A leftward move (negative) goes to the next screen only if one exists;
                        // at the last screen it snaps back.
                        if (moved < -threshold && currentScreen < ChildCount - 1)
                        {
                            SnapToScreen(currentScreen + 1);
                        }
                        else if (moved > threshold && currentScreen > 0)
                        {
                            SnapToScreen(currentScreen - 1);
                        }
                        else
                        {
                            SnapToScreen(currentScreen);
                        }
                    }
                    isDragging = false;
                    break;
                case MotionEventActions.Cancel:
                    isDragging = false;
                    break;
            }
            // Returning true keeps the rest of the gesture coming to this view.
            return true;
        }
    }
}
