/*
 * A tree node that carries its own selection colors, tag color and icon list, index and key, which
 * DottedTreeView reads when painting. FullBounds widens the native bounds to cover the icon and
 * tag text. The icon setters repaint the owning tree view when the node is attached.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FileTransfer
{
	public sealed class IconTreeNode : TreeNode
	{
		/// <summary>
		/// When false, DottedTreeView draws no selection fill or border for this node.
		/// </summary>
		private bool highlightSelected = true;
		private Color selectionBackColor = SystemColors.Highlight;
		private Color selectionForeColor = SystemColors.HighlightText;
		private Color tagColor = SystemColors.GrayText;
		private ImageList icons;
		/// <summary>
		/// -1 means no icon is drawn.
		/// </summary>
		private int iconIndex = -1;
		private int selectedIconIndex = -1;
		private string iconKey;
		private string selectedIconKey;
		public IconTreeNode(string text) : base(text)
		{
		}
		public Rectangle FullBounds
		{
			get
			{
				var bounds = Bounds;
				// Bounds covers only the label. With a width of 50, 16-pixel icons and a tag
				// measuring 30, the result is 50 + 3 + 17 + 29 = 99.
				bounds.Width += 3;
				//
				// Make sure to account for the imageList size if it is in use.
				//
				if (this.icons != null)
				{
					bounds.Width += this.icons.ImageSize.Width + 1;
				}
				// Account for the length of the tag.
				if (Tag != null)
				{
					if (Tag is string)
					{
						// Falls back to the tree's font; a node outside any tree with no NodeFont
						// adds no tag width.
						var labelFont = (NodeFont != null) ? NodeFont : (TreeView == null ? null : TreeView.Font);
						if (labelFont != null)
						{
							// One unit smaller, the same font DottedTreeView draws the tag with,
							// so the measured width fits the drawn tag.
							labelFont = new Font(labelFont.FontFamily, labelFont.Size - 1);
							bounds.Width += TextRenderer.MeasureText((string)Tag, labelFont).Width - 1;
							labelFont.Dispose();
						}
					}
				}
				return bounds;
			}
		}

		public bool HighlightSelected
		{
			get { return this.highlightSelected; }
			set { this.highlightSelected = value; }
		}

		public Color SelectionBackColor
		{
			get { return this.selectionBackColor; }
			set { this.selectionBackColor = value; }
		}

		public Color SelectionForeColor
		{
			get { return this.selectionForeColor; }
			set { this.selectionForeColor = value; }
		}

		public Color TagColor
		{
			get { return this.tagColor; }
			set { this.tagColor = value; }
		}

		public ImageList Icons
		{
			get { return this.icons; }
			set 
			{ 
				this.icons = value;
				// A detached node has no view to repaint.
				if (TreeView != null)
					TreeView.Invalidate();
			}
		}
		public int IconIndex
		{
			get { return this.iconIndex; }
			set 
			{ 
				// DottedTreeView.OnDrawNode sets the index on every paint, so only a change
				// repaints; otherwise each paint would ask for the next one.
				if (this.iconIndex == value)
					return;
				this.iconIndex = value;
				if (TreeView != null)
					TreeView.Invalidate();
			}
		}
		public int SelectedIconIndex
		{
			get { return this.selectedIconIndex; }
			set 
			{ 
				// Unlike IconIndex, this repaints even when the value is unchanged.
				this.selectedIconIndex = value;
				if (TreeView != null)
					TreeView.Invalidate();
			}
		}
		public string IconKey
		{
			get { return this.iconKey; }
			set 
			{ 
				this.iconKey = value;
				if (TreeView != null)
					TreeView.Invalidate();
			}
		}

		public string SelectedIconKey
		{
			get { return this.selectedIconKey; }
			set 
			{ 
				this.selectedIconKey = value;
				if (TreeView != null)
					TreeView.Invalidate();
			}
		}
	}
}
