using UnityEngine;

/// <summary>
/// This delegate is used for callbacks from the Unity Editor, and 
/// is called when the object or one of its descendants is clicked 
/// or touched.
/// 
/// <para>Implement		<see cref="dfControl.Click"/></para>
/// </summary>
/// <param name="control">The control that the event is related to</param>
[dfEventCategory("Mouse Input")]
public delegate void ControlMultiTouchEventHandler( dfControl control, dfTouchEventArgs touchData );

/// <summary>
/// This delegate is used for callbacks from the Unity Editor, and 
/// is related to drag and drop events for dfControl controls.
/// 
/// <para>Implement		<see cref="dfControl.DragStart"/></para>
/// <para>				<see cref="dfControl.DragMove"/></para>
/// <para>				<see cref="dfControl.DragEnd"/></para>
/// <para>				<see cref="dfControl.DragDrop"/></para>
/// <para>				<see cref="dfControl.DragEnter"/></para>
/// <para>				<see cref="dfControl.DragOver"/></para>
/// <para>				<see cref="dfControl.DragLeave"/></para>
/// </summary>
/// <param name="control">The control that the drag and drop operation was performed on</param>
/// <param name="dragData">An object that contains information related to the source and destination
/// of the drag and drop operation</param>
/// <see cref="dfDragEventArgs"/>
[dfEventCategory("Drag and Drop")]
public delegate void DragEventHandler( dfControl control, dfDragEventArgs dragEvent );

/// <summary>
/// This delegate is used for callbacks from the Unity Editor, and 
/// is related to when a dfControl control gains or loses focus
/// 
/// <para>Implement		<see cref="dfControl.GotFocus"/></para>
/// <para>				<see cref="dfControl.LostFocus"/></para>
/// </summary>
/// <param name="control">The control that the event is related to</param>
[dfEventCategory("Focus")]
public delegate void FocusEventHandler( dfControl control, dfFocusEventArgs args );

/// <summary>
/// This delegate is used for callbacks from the Unity Editor, and 
/// is called whenever a new child is added to a dfControl object.
/// 
/// <para>Implement		<see cref="dfControl.ChildAdded"/></para>
/// </summary>
/// <param name="container">The dfControl that is receiving the new child</param>
/// <param name="child">The child dfControl object that was added</param>
[dfEventCategory("Child Controls")]
public delegate void ChildControlEventHandler( dfControl container, dfControl child );

/// <summary>
/// This delegate is used for callbacks from the Unity Editor, and 
/// is called when objects or their descendants are clicked or touched.
/// 
/// <para>Implement		<see cref="dfControl.Click"/></para>
/// </summary> 
/// <param name="control">The control that the event is related to</param>
[dfEventCategory("General")]
public delegate void ControlCallbackHandler( dfControl control );
