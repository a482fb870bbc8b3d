/*
 * Adds a refresh header as the list's first row and moves it through four states: tap, pulling,
 * release and refreshing. OnTouchEvent measures how far the finger has moved from its Down point
 * while the header row is the first visible position, chooses pull or release at 80 px, and on
 * finger up either starts a refresh or resets. A refresh enters Refreshing before the listener is
 * called and stays there until onRefreshComplete. The list also listens to its own scrolling:
 * OnScroll records whether the last row is visible, and OnScrollStateChanged raises
 * onScrollChanged when scrolling stops there.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace lorvetia
{
    /// <summary>
    /// Raised with EventArgs.Empty each time scrolling comes to rest at the end, so it can fire
    /// again for the same end.
    /// </summary>
    public delegate void PageChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 下拉刷新列表：顶部有刷新头，下拉后松开（或点击刷新头）时通知 OnRefreshListener；
    /// 列表滚到底部停下时触发 onScrollChanged（用于加载更多）
    /// </summary>
    public class PullToRefreshListView : ListView, AbsListView.IOnScrollListener
    {
        /// <summary>
        /// Only one listener is held; setting another replaces it.
        /// </summary>
        public interface OnRefreshListener
        {
            void onRefresh();
        }

        /// <summary>
        /// TapToRefresh is the resting state; Refreshing blocks both the pull logic and header taps
        /// until onRefreshComplete.
        /// </summary>
        private enum RefreshState
        {
            TapToRefresh,
            PullToRefresh,
            ReleaseToRefresh,
            Refreshing
        }

        /// <summary>
        /// 下拉超过此距离（像素）松开即刷新
        /// </summary>
        private const int ReleaseDistance = 80;

        private OnRefreshListener mOnRefreshListener;
        private View mRefreshView;
        private TextView mRefreshViewText;
        private ImageView mRefreshViewImage;
        private ProgressBar mRefreshViewProgress;
        /// <summary>
        /// Changed only through SetState, so the label and icons always match it.
        /// </summary>
        private RefreshState mRefreshState;
        private float mDownY;
        /// <summary>
        /// Set by OnScroll when the last row is visible and read once scrolling stops.
        /// </summary>
        private bool mIsAtEnd = false;

        /// <summary>
        /// 滚动到列表底部并停下时触发
        /// </summary>
        public event PageChangedEventHandler onScrollChanged;

        public PullToRefreshListView(Context context)
            : base(context)
        {
            Init(context);
        }

        public PullToRefreshListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init(context);
        }

        private void Init(Context context)
        {
            // Inflated without attaching, because AddHeaderView below inserts it as a list row.
            mRefreshView = LayoutInflater.From(context).Inflate(Resource.Layout.pull_to_refresh_header, this, false);
            mRefreshViewText = mRefreshView.FindViewById<TextView>(Resource.Id.pull_to_refresh_text);
            mRefreshViewImage = mRefreshView.FindViewById<ImageView>(Resource.Id.pull_to_refresh_image);
            mRefreshViewProgress = mRefreshView.FindViewById<ProgressBar>(Resource.Id.pull_to_refresh_progress);
            // A tap on the header starts a refresh just as a release does, but not while one is
            // running.
            mRefreshView.Click += (sender, e) =>
            {
                if (mRefreshState != RefreshState.Refreshing)
                {
                    PrepareForRefresh();
                    OnRefresh();
                }
            };
            // The header is position 0, so FirstVisiblePosition == 0 means it is on screen, and
            // item positions the list reports include it.
            AddHeaderView(mRefreshView);
            // The list is its own scroll listener; setting another scroll listener would replace
            // it and stop onScrollChanged.
            SetOnScrollListener(this);
            // Sets the tap label and hides both icons before the first display.
            ResetHeader();
        }

        public void SetOnRefreshListener(OnRefreshListener onRefreshListener)
        {
            mOnRefreshListener = onRefreshListener;
        }

        /// <summary>
        /// 刷新完成后调用，刷新头回到初始状态
        /// </summary>
        public void onRefreshComplete()
        {
            // Nothing else leaves Refreshing, so this has to be called after every refresh.
            ResetHeader();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    mDownY = e.GetY();
                    break;
                case MotionEventActions.Move:
                    if (mRefreshState != RefreshState.Refreshing && FirstVisiblePosition == 0)
                    {
                        // The distance runs from the Down point, e.g. Down at 100 and now 190 is
                        // 90 px, at least 80, so ReleaseToRefresh; moving back under 80, or
                        // upward, gives PullToRefresh.
                        SetState(e.GetY() - mDownY >= ReleaseDistance ? RefreshState.ReleaseToRefresh : RefreshState.PullToRefresh);
                    }
                    break;
                case MotionEventActions.Up:
                    // Releasing past the distance starts a refresh and releasing short of it
                    // resets the header; in the other states nothing changes.
                    if (mRefreshState == RefreshState.ReleaseToRefresh)
                    {
                        PrepareForRefresh();
                        OnRefresh();
                    }
                    else if (mRefreshState == RefreshState.PullToRefresh)
                    {
                        ResetHeader();
                    }
                    break;
            }
            // The event still goes to ListView, so normal scrolling and clicks keep working.
            return base.OnTouchEvent(e);
        }

        private void PrepareForRefresh()
        {
            SetState(RefreshState.Refreshing);
        }

        private void OnRefresh()
        {
            // With no listener the header stays in Refreshing until onRefreshComplete.
            if (mOnRefreshListener != null)
            {
                mOnRefreshListener.onRefresh();
            }
        }

        private void ResetHeader()
        {
            SetState(RefreshState.TapToRefresh);
        }

        private void SetState(RefreshState state)
        {
            mRefreshState = state;
            int label;
            switch (state)
            {
                case RefreshState.PullToRefresh:
                    label = Resource.String.pull_to_refresh_pull_label;
                    break;
                case RefreshState.ReleaseToRefresh:
                    label = Resource.String.pull_to_refresh_release_label;
                    break;
                case RefreshState.Refreshing:
                    label = Resource.String.pull_to_refresh_refreshing_label;
                    break;
                default:
                    label = Resource.String.pull_to_refresh_tap_label;
                    break;
            }
            mRefreshViewText.Text = Context.Resources.GetString(label);
            // The arrow shows only while pulling and the progress bar only while refreshing; in
            // the tap state both are gone.
            bool pulling = state == RefreshState.PullToRefresh || state == RefreshState.ReleaseToRefresh;
            mRefreshViewImage.Visibility = pulling ? ViewStates.Visible : ViewStates.Gone;
            mRefreshViewProgress.Visibility = state == RefreshState.Refreshing ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            // The end is reached when the visible rows reach the total, e.g. first 10 with 8
            // visible of 18 gives 18 >= 18; a total of 0 never counts.
            mIsAtEnd = totalItemCount > 0 && firstVisibleItem + visibleItemCount >= totalItemCount;
        }

        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState)
        {
            // This fires only when scrolling comes to rest, not on each scroll step, so one fling
            // to the bottom raises one event.
            if (scrollState == ScrollState.Idle && mIsAtEnd && onScrollChanged != null)
            {
                onScrollChanged(this, EventArgs.Empty);
            }
        }
    }
}
