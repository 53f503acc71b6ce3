/*
 * Declares public delegate signatures for events that create, move or copy, render, delete and
 * resize fields and render section headers; each delegate takes a sender and its own EventArgs
 * subclass.
 */
using System;

namespace C1.Win.ElteRo
{
	#region ** events

	public delegate void CreateFieldEventHandler(object sender, CreateFieldEventArgs e);
	public delegate void MoveCopyFieldsEventHandler(object sender, MoveCopyFieldsEventArgs e);
	public delegate void RenderFieldEventHandler(object sender, RenderFieldEventArgs e);
	public delegate void RenderSectionHeaderEventHandler(object sender, RenderSectionHeaderEventArgs e);
	public delegate void DeleteFieldEventHandler(object sender, DeleteFieldEventArgs e);
	public delegate void ResizeFieldSectionEventHandler(object sender, ResizeFieldSectionEventArgs e);

	/// <summary>
	/// None of these argument classes adds members, so handlers get no event data beyond the
	/// sender.
	/// </summary>
	public class CreateFieldEventArgs : EventArgs { }
	public class MoveCopyFieldsEventArgs : EventArgs { }
	public class RenderFieldEventArgs : EventArgs { }
	public class RenderSectionHeaderEventArgs : EventArgs { }
	public class DeleteFieldEventArgs : EventArgs { }
	public class ResizeFieldSectionEventArgs : EventArgs { }

	#endregion
}
