// Stand-in for the Win framework's AnimatedImageManager: animates images with several frames in the elements that draw them.
using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Animates images with several frames, invalidating the element that draws an image when its frame changes.
	/// </summary>
	public static class AnimatedImageManager
	{
		private static Hashtable elements = new Hashtable();

		/// <summary>
		/// Starts animating the image in the element, if it has several frames, and moves it to its current frame.
		/// </summary>
		public static void AnimateImage(Image image, UIElement element)
		{
			if (image == null || element == null || !ImageAnimator.CanAnimate(image))
				return;

			lock (elements)
			{
				if (!elements.ContainsKey(image))
				{
					elements[image] = element;
					ImageAnimator.Animate(image, new EventHandler(OnFrameChanged));
				}
				else
					elements[image] = element;
			}

			ImageAnimator.UpdateFrames(image);
		}

		private static void OnFrameChanged(object sender, EventArgs e)
		{
			UIElement element;
			lock (elements)
				element = elements[sender] as UIElement;

			if (element == null || element.Disposed)
			{
				lock (elements)
					elements.Remove(sender);
				ImageAnimator.StopAnimate((Image)sender, new EventHandler(OnFrameChanged));
				return;
			}

			System.Windows.Forms.Control control = element.Control;
			if (control != null && control.IsHandleCreated)
				control.BeginInvoke(new System.Windows.Forms.MethodInvoker(element.Invalidate));
		}
	}
}
