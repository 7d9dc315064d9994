/*
 * Base for screen components: shows or hides a UIElement view, treating a missing view as hidden,
 * and caches UIScreen.current the first time screen is read. The four virtual hooks do nothing
 * here.
 */
using UnityEngine;

public class UIScreenElement : MonoBehaviour {

    public UIElement view;
    UIScreen screenCache;
    
    public UIScreen screen {
        get {
            if (screenCache == null) {
                screenCache = UIScreen.current;
            }
            return screenCache;
        }
    }

    public static T Find<T> () where T : UIScreenElement {
        return FindObjectOfType(typeof(T)) as T;
    }

    public bool show {
        get { return view != null ? view.show : false; }
        set { if (view != null) view.show = value; }
    }

    public virtual void ViewWillAppear () { }

    public virtual void ViewDidAppear () { }

    public virtual void ViewWillDisappear () { }

    public virtual void ViewDidDisappear () { }

}
