namespace Android.Views {
 public partial class View { public int Id {get;set;} public View FindViewById(int id) => null; public View(Android.Content.Context c, Android.Util.IAttributeSet a):this(c){} }
 public abstract class ViewGroup : View { protected ViewGroup(Android.Content.Context c):base(c){} public void AddView(View v){} }
}
