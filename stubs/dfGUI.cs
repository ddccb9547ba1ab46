// Stand-in for the df* GUI controls: components that keep what the scripts set (visible, enabled, opacity,
// text) and draw nothing.
using System;
using UnityEngine;

namespace dfTools {
	// The scripts name this namespace; nothing in it is called.
	class dfNamespace { }
}

public class dfControl : MonoBehaviour {
	public bool IsVisible = true;
	public bool IsEnabled = true;
	public float Opacity = 1;
	public void SendToBack() { }
}

public class dfButton : dfControl { }
public class dfPanel : dfControl { }
public class dfScrollPanel : dfControl { }
public class dfSprite : dfControl { }
public class dfTextureSprite : dfControl { }

public class dfLabel : dfControl {
	public string Text = "";
}

// A binding from a control's event to a script's method; the scripts only switch it off.
public class dfEventBinding : MonoBehaviour { }

public class dfTouchEventArgs { }
public class dfDragEventArgs { }
public class dfFocusEventArgs { }

[AttributeUsage(AttributeTargets.All)]
public class dfEventCategoryAttribute : Attribute {
	public dfEventCategoryAttribute(string category) { }
}
