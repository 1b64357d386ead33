// Stand-in for the Win framework's element tree: UIElement, UIElementsCollection, UIElementDrawParams,
// UIElementBorderWidths, UIElementAdjustmentRangeParams, UIElementMargins and the control element interfaces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	#region IUltraControl

	/// <summary>
	/// A control or component that owns a control element.
	/// </summary>
	public interface IUltraControl
	{
	}

	/// <summary>
	/// An object that exposes its main control element.
	/// </summary>
	public interface IUltraControlElement
	{
		/// <summary>The main element.</summary>
		ControlUIElementBase MainUIElement { get; }
	}

	#endregion //IUltraControl

	#region UIElement

	/// <summary>
	/// A rectangular part of a control: keeps its child elements, positions them, draws itself and them, and takes the mouse.
	/// </summary>
	public abstract partial class UIElement : IDisposable
	{
		private UIElement parent;
		private Rectangle rect;
		private object primaryContext;
		private bool disposed;
		private bool childElementsDirty = true;

		/// <summary>The child elements; subclasses may set it to null before positioning anew.</summary>
		protected UIElementsCollection childElementsCollection;

		/// <summary>Creates the element under the parent.</summary>
		protected UIElement(UIElement parent)
		{
			this.parent = parent;
		}

		/// <summary>Creates the element under the parent with its context.</summary>
		protected UIElement(UIElement parent, object primaryContext)
			: this(parent)
		{
			this.primaryContext = primaryContext;
		}

		#region Tree

		/// <summary>The parent element.</summary>
		public UIElement Parent
		{
			get { return this.parent; }
		}

		internal void SetParent(UIElement parent)
		{
			this.parent = parent;
		}

		/// <summary>The child elements.</summary>
		public UIElementsCollection ChildElements
		{
			get
			{
				if (this.childElementsCollection == null)
					this.childElementsCollection = new UIElementsCollection(this);

				return this.childElementsCollection;
			}
		}

		/// <summary>The object this element stands for.</summary>
		public virtual object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		/// <summary>Returns the context of the type from this element or its parents.</summary>
		public object GetContext(Type type)
		{
			return this.GetContext(type, true);
		}

		/// <summary>Returns the context of the type from this element, or also from its parents.</summary>
		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			for (UIElement element = this; element != null; element = element.parent)
			{
				object context = element.PrimaryContext;
				if (context != null && (type == null || type.IsInstanceOfType(context)))
					return context;

				if (!checkParentElementContexts)
					break;
			}
			return null;
		}

		/// <summary>True when this element, or one of its parents, has the context.</summary>
		public bool HasContext(object context, bool checkParentElementContexts)
		{
			for (UIElement element = this; element != null; element = element.parent)
			{
				if (element.PrimaryContext == context)
					return true;

				if (!checkParentElementContexts)
					break;
			}
			return false;
		}

		/// <summary>Returns the nearest parent of the type.</summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement element = this.parent; element != null; element = element.parent)
			{
				if (type.IsInstanceOfType(element))
					return element;
			}
			return null;
		}

		/// <summary>Returns the first descendant of the type.</summary>
		public UIElement GetDescendant(Type type)
		{
			return this.GetDescendant(type, null);
		}

		/// <summary>Returns the first descendant of the type with the context, if one is given.</summary>
		public UIElement GetDescendant(Type type, object context)
		{
			if (this.childElementsCollection == null)
				return null;

			foreach (UIElement child in this.childElementsCollection)
			{
				if (child == null)
					continue;

				if (type.IsInstanceOfType(child) && (context == null || child.HasContext(context, false)))
					return child;

				UIElement found = child.GetDescendant(type, context);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The element at the root of the tree, hosted by the control.</summary>
		public virtual ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;
				while (element.parent != null)
					element = element.parent;

				return element as ControlUIElementBase;
			}
		}

		/// <summary>The control that hosts the tree.</summary>
		public virtual Control Control
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return controlElement != null ? controlElement.HostControl : null;
			}
		}

		/// <summary>Returns the first element of the type in the old elements and, when asked, removes it there.</summary>
		public static UIElement ExtractExistingElement(IList oldElements, Type type, bool removeFromList)
		{
			if (oldElements == null)
				return null;

			for (int i = 0; i < oldElements.Count; i++)
			{
				UIElement element = oldElements[i] as UIElement;
				if (element != null && element.GetType() == type && !element.disposed)
				{
					if (removeFromList)
						oldElements[i] = null;

					return element;
				}
			}
			return null;
		}

		/// <summary>Returns the first element of the type in the old elements and, when asked, removes it there.</summary>
		public static UIElement ExtractExistingElement(UIElementsCollection oldElements, Type type, bool removeFromList)
		{
			return ExtractExistingElement((IList)oldElements, type, removeFromList);
		}

		/// <summary>The working area of the screen that holds the rectangle.</summary>
		public static Rectangle GetDeskTopWorkArea(Rectangle rect)
		{
			return Screen.GetWorkingArea(rect);
		}

		#endregion //Tree

		#region Geometry

		/// <summary>The bounds of the element in the control's client coordinates.</summary>
		public virtual Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if (this.rect == value)
					return;

				this.rect = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>The bounds inside the borders.</summary>
		public virtual Rectangle RectInsideBorders
		{
			get
			{
				UIElementBorderWidths widths = this.GetBorderWidths(this.BorderStyle, this.BorderSides);
				Rectangle r = this.Rect;
				r.X += widths.Left;
				r.Y += widths.Top;
				r.Width = Math.Max(0, r.Width - widths.Left - widths.Right);
				r.Height = Math.Max(0, r.Height - widths.Top - widths.Bottom);
				return r;
			}
		}

		/// <summary>The bounds inside the borders where the element is drawn.</summary>
		public Rectangle DrawingRectInsideBorders
		{
			get { return this.RectInsideBorders; }
		}

		/// <summary>The border style of the element.</summary>
		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
			set { }
		}

		/// <summary>The sides that have a border.</summary>
		public virtual Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
			set { }
		}

		/// <summary>The widths of the borders of the style on the sides.</summary>
		public virtual UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			return DrawUtility.CalculateBorderWidths(style, sides);
		}

		/// <summary>True when the point is inside the element.</summary>
		public bool Contains(Point point)
		{
			return this.Rect.Contains(point);
		}

		/// <summary>The application-styling role of the element.</summary>
		public virtual UIRole UIRole
		{
			get { return null; }
		}

		/// <summary>True when the element is drawn (it may only hold children).</summary>
		public virtual bool IsElementDrawn
		{
			get { return true; }
		}

		/// <summary>True when the element is enabled; by default as its parent.</summary>
		public virtual bool Enabled
		{
			get
			{
				if (this.parent != null)
					return this.parent.Enabled;

				Control control = this.Control;
				return control == null || control.Enabled;
			}
			set { }
		}

		/// <summary>The reading direction of the element.</summary>
		public virtual RightToLeft RightToLeft
		{
			get { return this.parent != null ? this.parent.RightToLeft : RightToLeft.No; }
		}

		/// <summary>The cursor over the element, or null to use the parent's.</summary>
		public virtual Cursor Cursor
		{
			get { return null; }
			set { }
		}

		/// <summary>True when children are clipped to this element.</summary>
		protected virtual bool ClipChildren
		{
			get { return false; }
		}

		/// <summary>The rectangle children are clipped to.</summary>
		protected virtual Rectangle ClipRectChildren
		{
			get { return this.Rect; }
		}

		/// <summary>True when the element wants OnMouseHover.</summary>
		protected virtual bool WantsMouseHoverNotification
		{
			get { return false; }
		}

		internal bool WantsMouseHover
		{
			get { return this.WantsMouseHoverNotification; }
		}

		/// <summary>True while this element has the mouse capture.</summary>
		public bool HasCapture
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return controlElement != null && controlElement.ElementWithMouseCapture == this;
			}
		}

		/// <summary>True while the tree of the element is being drawn.</summary>
		public bool IsDrawing
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return controlElement != null && controlElement.IsDrawingTree;
			}
		}

		/// <summary>True when touch metrics are used.</summary>
		public bool AreTouchMetricsEnabled
		{
			get { return false; }
		}

		#endregion //Geometry

		#region Child positioning

		/// <summary>True when the children must be positioned again.</summary>
		public bool ChildElementsDirty
		{
			get { return this.childElementsDirty; }
		}

		/// <summary>Marks the children to be positioned again.</summary>
		public void DirtyChildElements()
		{
			this.DirtyChildElements(true);
		}

		/// <summary>Marks the children to be positioned again and, when asked, repaints.</summary>
		public virtual void DirtyChildElements(bool invalidate)
		{
			this.childElementsDirty = true;

			if (invalidate)
				this.Invalidate();
		}

		/// <summary>Positions the children when they are dirty.</summary>
		public void VerifyChildElements()
		{
			this.VerifyChildElements(false);
		}

		/// <summary>Positions the children when they are dirty, and the children's when recursive.</summary>
		public void VerifyChildElements(bool recursive)
		{
			this.VerifyChildElements(this.ControlElement, recursive);
		}

		/// <summary>Positions the children when they are dirty, and the children's when recursive.</summary>
		protected virtual void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			if (this.childElementsDirty)
			{
				this.childElementsDirty = false;
				this.PositionChildElements();
			}

			if (recursive && this.childElementsCollection != null)
			{
				UIElement[] children = this.childElementsCollection.ToArray();
				foreach (UIElement child in children)
				{
					if (child != null)
						child.VerifyChildElements(controlElement, true);
				}
			}
		}

		/// <summary>Creates and places the child elements inside Rect.</summary>
		protected virtual void PositionChildElements()
		{
		}

		/// <summary>True after the element positioned its children since the last change.</summary>
		public bool ElementsChanged
		{
			get { return !this.childElementsDirty; }
		}

		#endregion //Child positioning

		#region Hit testing

		/// <summary>The deepest element at the point, or null.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			return this.ElementFromPoint(point, false);
		}

		/// <summary>The deepest element at the point, or null.</summary>
		public virtual UIElement ElementFromPoint(Point point, bool ignoreEnabled)
		{
			if (this.disposed || !this.Rect.Contains(point))
				return null;

			this.VerifyChildElements(false);

			if (this.childElementsCollection != null)
			{
				for (int i = this.childElementsCollection.Count - 1; i >= 0; i--)
				{
					UIElement child = this.childElementsCollection[i];
					if (child == null)
						continue;

					UIElement found = child.ElementFromPoint(point, ignoreEnabled);
					if (found != null)
						return found;
				}
			}
			return this;
		}

		#endregion //Hit testing

		#region Drawing

		/// <summary>Repaints the element's area of the control.</summary>
		public virtual void Invalidate()
		{
			Control control = this.Control;
			if (control != null && !control.IsDisposed)
				control.Invalidate(this.Rect);
		}

		/// <summary>Draws the element and its children.</summary>
		public void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
		{
			this.VerifyChildElements(true);

			UIElementDrawParams parentParams = new UIElementDrawParams(this, graphics, invalidRectangle, alphaBlendMode);
			this.DrawElement(ref parentParams);
		}

		internal void DrawElement(ref UIElementDrawParams parentParams)
		{
			Rectangle bounds = this.Rect;
			if (this.disposed || bounds.Width <= 0 || bounds.Height <= 0 || !bounds.IntersectsWith(parentParams.InvalidRect))
				return;

			this.VerifyChildElements(false);

			UIElementDrawParams drawParams = new UIElementDrawParams(this, parentParams.Graphics, parentParams.InvalidRect, parentParams.AlphaBlendMode);

			AppearancePropFlags requested = AppearancePropFlags.AllRender;
			AppearanceData appearance = new AppearanceData();
			this.InitAppearance(ref appearance, ref requested);
			drawParams.AppearanceData = appearance;

			if (this.IsElementDrawn)
			{
				if (!this.DrawTheme(ref drawParams))
				{
					this.DrawBackColor(ref drawParams);
					this.DrawImageBackground(ref drawParams);
					this.DrawBorders(ref drawParams);
				}

				this.DrawImage(ref drawParams);
				this.DrawForeground(ref drawParams);
			}

			if (this.childElementsCollection != null && this.childElementsCollection.Count > 0)
			{
				GraphicsState state = null;
				if (this.ClipChildren)
				{
					state = drawParams.Graphics.Save();
					drawParams.Graphics.IntersectClip(this.ClipRectChildren);
				}

				this.DrawChildElements(ref drawParams);

				if (state != null)
					drawParams.Graphics.Restore(state);
			}

			if (this.IsElementDrawn)
				this.DrawFocus(ref drawParams);
		}

		/// <summary>Resolves the appearance the element is drawn with.</summary>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		/// <summary>Draws the element with the operating system's theme; returns false when it did not.</summary>
		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		/// <summary>Fills the element with the background colour.</summary>
		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(ref drawParams.AppearanceData, this.Rect, drawParams.InvalidRect, this.Enabled);
		}

		/// <summary>Draws the background image.</summary>
		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			Image image = drawParams.AppearanceData.ImageBackground;
			if (image == null)
				return;

			Rectangle bounds = this.RectInsideBorders;
			switch (drawParams.AppearanceData.ImageBackgroundStyle)
			{
				case ImageBackgroundStyle.Tiled:
					using (TextureBrush brush = new TextureBrush(image))
					{
						brush.TranslateTransform(bounds.X, bounds.Y);
						drawParams.Graphics.FillRectangle(brush, bounds);
					}
					break;
				case ImageBackgroundStyle.Centered:
					Rectangle centered = new Rectangle(
						bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
					drawParams.Graphics.DrawImage(image, centered);
					break;
				default:
					drawParams.Graphics.DrawImage(image, bounds);
					break;
			}
		}

		/// <summary>Draws the borders.</summary>
		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBorders(this.BorderStyle, this.BorderSides, this.Rect);
		}

		/// <summary>Draws the image of the element.</summary>
		protected virtual void DrawImage(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>Draws the foreground (text, glyphs) of the element.</summary>
		protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>Draws the focus rectangle.</summary>
		protected virtual void DrawFocus(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>Draws the children in order.</summary>
		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			UIElement[] children = this.childElementsCollection.ToArray();
			foreach (UIElement child in children)
			{
				if (child != null)
					child.DrawElement(ref drawParams);
			}
		}

		#endregion //Drawing

		#region Mouse

		/// <summary>Called when a mouse button goes down over the element; returns true when handled.</summary>
		protected internal virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			return false;
		}

		/// <summary>Called when a mouse button goes up over the element that took the capture; returns true when handled.</summary>
		protected internal virtual bool OnMouseUp(MouseEventArgs e)
		{
			return false;
		}

		/// <summary>Called when the mouse moves over the element or while it has the capture.</summary>
		protected internal virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		/// <summary>Called when the element is clicked.</summary>
		protected internal virtual void OnClick()
		{
		}

		/// <summary>Called when the element is double-clicked.</summary>
		protected internal virtual void OnDoubleClick(bool adjustableArea)
		{
		}

		/// <summary>Called when the mouse rests over the element.</summary>
		protected internal virtual void OnMouseHover()
		{
		}

		/// <summary>Called when the mouse enters the element.</summary>
		protected internal virtual void OnMouseEnter()
		{
		}

		/// <summary>Called when the mouse leaves the element.</summary>
		protected internal virtual void OnMouseLeave()
		{
		}

		/// <summary>Called when the element lost the mouse capture.</summary>
		protected internal virtual void OnCaptureAborted()
		{
		}

		#endregion //Mouse

		#region Adjustment

		/// <summary>True when the element can be resized by dragging.</summary>
		public virtual bool Adjustable
		{
			get { return false; }
		}

		/// <summary>True when the point is in the area that starts a drag resize.</summary>
		public virtual bool PointInAdjustableArea(Point point)
		{
			return this.Adjustable && this.Rect.Contains(point);
		}

		/// <summary>The cursor over the adjustable area.</summary>
		public virtual Cursor GetAdjustableCursor(Point point)
		{
			return null;
		}

		/// <summary>The limits of a drag resize that starts at the point.</summary>
		public virtual void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			range = new UIElementAdjustmentRangeParams();
		}

		/// <summary>Applies the drag resize by the delta.</summary>
		public virtual void ApplyAdjustment(Point delta)
		{
		}

		/// <summary>Called when a drag resize was aborted.</summary>
		public virtual void OnElementAdjustmentAborted()
		{
		}

		#endregion //Adjustment

		#region Dispose

		/// <summary>True once disposed.</summary>
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>Disposes the element and its children.</summary>
		public void Dispose()
		{
			if (this.disposed)
				return;

			this.disposed = true;
			this.OnDispose();

			if (this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection.ToArray())
				{
					if (child != null && child.parent == this)
						child.Dispose();
				}
				this.childElementsCollection.Clear();
			}
		}

		/// <summary>Called once when the element is disposed.</summary>
		protected virtual void OnDispose()
		{
		}

		#endregion //Dispose
	}

	#endregion //UIElement

	#region UIElementsCollection

	/// <summary>
	/// The child elements of an element.
	/// </summary>
	public class UIElementsCollection : IList
	{
		private UIElement owner;
		private List<UIElement> list = new List<UIElement>();

		/// <summary>Creates the collection of the owner's children.</summary>
		public UIElementsCollection(UIElement owner)
		{
			this.owner = owner;
		}

		/// <summary>The number of elements.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The element at the index.</summary>
		public UIElement this[int index]
		{
			get { return this.list[index]; }
			set { this.list[index] = value; }
		}

		/// <summary>Adds the element as a child of the owner.</summary>
		public void Add(UIElement element)
		{
			if (element != null && element.Parent == null && this.owner != null)
				element.SetParent(this.owner);

			this.list.Add(element);
		}

		/// <summary>Inserts the element.</summary>
		public void Insert(int index, UIElement element)
		{
			if (element != null && element.Parent == null && this.owner != null)
				element.SetParent(this.owner);

			this.list.Insert(index, element);
		}

		/// <summary>Removes the element at the index.</summary>
		public void RemoveAt(int index)
		{
			this.list.RemoveAt(index);
		}

		/// <summary>Removes every element.</summary>
		public void Clear()
		{
			this.list.Clear();
		}

		/// <summary>The elements as an array.</summary>
		public UIElement[] ToArray()
		{
			return this.list.ToArray();
		}

		/// <summary>Returns an enumerator of the elements.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		object IList.this[int index]
		{
			get { return this.list[index]; }
			set { this.list[index] = (UIElement)value; }
		}

		int IList.Add(object value)
		{
			this.Add((UIElement)value);
			return this.list.Count - 1;
		}

		bool IList.Contains(object value)
		{
			return this.list.Contains(value as UIElement);
		}

		int IList.IndexOf(object value)
		{
			return this.list.IndexOf(value as UIElement);
		}

		void IList.Insert(int index, object value)
		{
			this.Insert(index, (UIElement)value);
		}

		void IList.Remove(object value)
		{
			this.list.Remove(value as UIElement);
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)this.list).CopyTo(array, index);
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}
	}

	#endregion //UIElementsCollection

	#region UIElementBorderWidths

	/// <summary>
	/// The widths of the borders of an element.
	/// </summary>
	public struct UIElementBorderWidths
	{
		/// <summary>Left border width.</summary>
		public int Left;
		/// <summary>Top border width.</summary>
		public int Top;
		/// <summary>Right border width.</summary>
		public int Right;
		/// <summary>Bottom border width.</summary>
		public int Bottom;
	}

	#endregion //UIElementBorderWidths

	#region UIElementAdjustmentRangeParams

	/// <summary>
	/// The limits of a drag resize of an element and the bars that show it.
	/// </summary>
	public struct UIElementAdjustmentRangeParams
	{
		/// <summary>How far left the edge may move (a negative number or zero).</summary>
		public int maxDeltaLeft;
		/// <summary>How far right the edge may move.</summary>
		public int maxDeltaRight;
		/// <summary>How far up the edge may move (a negative number or zero).</summary>
		public int maxDeltaUp;
		/// <summary>How far down the edge may move.</summary>
		public int maxDeltaDown;
		/// <summary>The bar shown while resizing left or right.</summary>
		public Rectangle leftRightAdjustmentBar;
		/// <summary>The bar shown while resizing up or down.</summary>
		public Rectangle upDownAdjustmentBar;
	}

	#endregion //UIElementAdjustmentRangeParams

	#region UIElementMargins

	/// <summary>
	/// Margins around the contents of an element.
	/// </summary>
	[Serializable]
	public class UIElementMargins
	{
		private int left;
		private int top;
		private int right;
		private int bottom;

		/// <summary>Creates empty margins.</summary>
		public UIElementMargins()
		{
		}

		/// <summary>Left margin.</summary>
		public int Left
		{
			get { return this.left; }
			set { this.left = value; }
		}

		/// <summary>Top margin.</summary>
		public int Top
		{
			get { return this.top; }
			set { this.top = value; }
		}

		/// <summary>Right margin.</summary>
		public int Right
		{
			get { return this.right; }
			set { this.right = value; }
		}

		/// <summary>Bottom margin.</summary>
		public int Bottom
		{
			get { return this.bottom; }
			set { this.bottom = value; }
		}

		/// <summary>The rectangle shrunk by the margins.</summary>
		public static Rectangle operator -(Rectangle rect, UIElementMargins margins)
		{
			if (margins == null)
				return rect;

			rect.X += margins.left;
			rect.Y += margins.top;
			rect.Width = Math.Max(0, rect.Width - margins.left - margins.right);
			rect.Height = Math.Max(0, rect.Height - margins.top - margins.bottom);
			return rect;
		}
	}

	#endregion //UIElementMargins

	#region UIElementDrawParams

	/// <summary>
	/// What an element draws with: the graphics, the invalid area, the resolved appearance and drawing helpers.
	/// </summary>
	public struct UIElementDrawParams
	{
		private UIElement element;
		private Graphics graphics;
		private Rectangle invalidRect;
		private AlphaBlendMode alphaBlendMode;

		/// <summary>The resolved appearance of the element.</summary>
		public AppearanceData AppearanceData;

		/// <summary>Creates the parameters for the element.</summary>
		public UIElementDrawParams(UIElement element, Graphics graphics, Rectangle invalidRect, AlphaBlendMode alphaBlendMode)
		{
			this.element = element;
			this.graphics = graphics;
			this.invalidRect = invalidRect;
			this.alphaBlendMode = alphaBlendMode;
			this.AppearanceData = new AppearanceData();
		}

		/// <summary>The graphics to draw on.</summary>
		public Graphics Graphics
		{
			get { return this.graphics; }
		}

		/// <summary>The area that needs drawing.</summary>
		public Rectangle InvalidRect
		{
			get { return this.invalidRect; }
		}

		/// <summary>The alpha blend mode.</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
		}

		/// <summary>The bounds of the element.</summary>
		public Rectangle ElementDrawingRect
		{
			get { return this.element != null ? this.element.Rect : Rectangle.Empty; }
		}

		/// <summary>The bounds of the element inside its borders.</summary>
		public Rectangle ElementDrawingRectInsideBorders
		{
			get { return this.element != null ? this.element.RectInsideBorders : Rectangle.Empty; }
		}

		/// <summary>True when drawing right to left.</summary>
		public bool RightToLeft
		{
			get { return this.element != null && this.element.RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
		}

		/// <summary>True when themes are used.</summary>
		public bool UsesThemes
		{
			get { return XPThemes.ThemesSupported; }
		}

		/// <summary>The colour, made see-through when the appearance asks for it.</summary>
		public Color GetAlphaBlendColor(Color color)
		{
			return color;
		}

		/// <summary>A solid brush of the colour.</summary>
		public Brush CreateSolidBrush(Color color)
		{
			return new SolidBrush(color);
		}

		/// <summary>Mirrors the rectangle inside the bounds when drawing right to left.</summary>
		public static void MirrorRect(Rectangle bounds, ref Rectangle rect, bool rightToLeft)
		{
			if (rightToLeft)
				rect.X = bounds.Right - (rect.X - bounds.X) - rect.Width;
		}

		/// <summary>Fills the rectangle with the background of the appearance.</summary>
		public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
		{
			this.DrawBackColor(ref appearance, rect, invalidRect, enabled, null);
		}

		/// <summary>Fills the rectangle with the background of the appearance, the gradient shaped by the blend.</summary>
		public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled, Blend blend)
		{
			DrawUtility.DrawBackColor(this.graphics, ref appearance, rect, invalidRect, enabled, blend);
		}

		/// <summary>Draws borders of the style on the sides of the rectangle.</summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect)
		{
			Color color = this.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor)
				? this.AppearanceData.BorderColor
				: SystemColors.ControlDark;
			Color baseColor = this.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase)
				? this.AppearanceData.BorderColor3DBase
				: SystemColors.Control;

			DrawUtility.DrawBorders(this.graphics, rect, borderStyle, sides, color, baseColor);
		}

		/// <summary>Draws the image in the rectangle, greyed when disabled.</summary>
		public void DrawImage(Image image, Rectangle rect, bool enabled, ImageAttributes attributes)
		{
			if (image == null)
				return;

			if (!enabled)
			{
				ControlPaint.DrawImageDisabled(this.graphics, image, rect.X, rect.Y, Color.Transparent);
				return;
			}

			if (attributes != null)
				this.graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			else
				this.graphics.DrawImage(image, rect);
		}
	}

	#endregion //UIElementDrawParams
}
