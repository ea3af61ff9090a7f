/*
 * Paints every tree node itself. It replaces the built-in lines and plus/minus glyphs with its own
 * connector lines, a selection box drawn with LineDashStyle, an optional icon, the node text and a
 * smaller tag string. OnDrawNode takes colors, icons and FullBounds from IconTreeNode and falls
 * back to system colors and Bounds for plain TreeNode items. WndProc reworks mouse input: double
 * clicks become single presses and right presses are swallowed. With FullRowSelect off, a node is
 * selected only when the left button goes down and up over the same node, which pressedNode
 * tracks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace FileTransfer
{
	public sealed partial class DottedTreeView : TreeView
	{
		/// <summary>
		/// Controls connector lines for nodes below level 0; the base ShowRootLines controls
		/// level-0 lines and level-1 elbows.
		/// </summary>
		private bool showDottedLines = true;
		/// <summary>
		/// Dash style of the selection rectangle's border.
		/// </summary>
		private DashStyle lineDashStyle = DashStyle.Dot;
		/// <summary>
		/// Dash style of every connector line OnDrawNode draws.
		/// </summary>
		private DashStyle rootLineDashStyle = DashStyle.Dot;
		/// <summary>
		/// Node under the left button at press; compared with the node under the release, then
		/// cleared.
		/// </summary>
		private TreeNode pressedNode;
		/// <summary>
		/// Pixel offset of each vertical connector from the left edge of its indent column.
		/// </summary>
		private const int LineOffset = 5;
		private ImageList imageList;
		private int imageIndex;
		private string imageKey;
		const string DeprecatedMessage = "This property has been deprecated and should no longer be used.";

		public DottedTreeView()
		{
			// The built-in lines and glyphs are turned off because OnDrawNode draws its own
			// connectors, and OwnerDrawAll leaves the whole row to it.
			ShowLines = false;
			ShowPlusMinus = false;
			this.ItemHeight = 21;
			DrawMode = TreeViewDrawMode.OwnerDrawAll;
		}

		protected override CreateParams CreateParams
		{
			get
			{
				var cParams = base.CreateParams;
				// Composited painting double-buffers the window, which limits flicker from the
				// full owner drawing.
				cParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
				return cParams;
			}
		}

		[DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
		extern static int GetWindowLong(IntPtr hWnd, int nIndex);

		//
		// Summary:
		//     This property has not been implemented.
		[Bindable(false)]
		[Browsable(false)]
		[Obsolete(DeprecatedMessage, true), EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				this.imageList = value;
			}
		}

		//
		// Summary:
		//     This property has not been implemented.
		[Bindable(false)]
		[Obsolete(DeprecatedMessage, true), EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ImageIndex
		{
			get
			{
				return this.imageIndex;
			}
			set
			{
				this.imageIndex = value;
			}
		}

		//
		// Summary:
		//     This property has not been implemented.
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete(DeprecatedMessage, true)]
		public string ImageKey
		{
			get
			{
				return this.imageKey;
			}
			set
			{
				this.imageKey = value;
			}
		}

		public bool ShowDottedLines
		{
			get { return this.showDottedLines; }
			set { this.showDottedLines = value; }
		}

		public DashStyle LineDashStyle
		{
			get { return this.lineDashStyle; }
			set { this.lineDashStyle = value; }
		}

		public DashStyle RootLineDashStyle
		{
			get { return this.rootLineDashStyle; }
			set { this.rootLineDashStyle = value; }
		}

		protected override void WndProc(ref Message m)
		{
			// Treat a double click as a single click.
			if (m.Msg == 0x0203) //WM_LBUTTONDBLCLK
				m.Msg = 0x0201; //WM_LBUTTONDOWN

			switch (m.Msg)
			{
				// Focus is set by hand because the press may never reach base.WndProc.
				case 0x0201: //WM_LBUTTONDOWN
					if (!this.Focused)
						Focus();

					if (!this.FullRowSelect)
					{
						// LParam packs x in its low 16 bits and y in its high 16 bits, so
						// 0x00320014 is x 20, y 50. Returning here keeps the native control from
						// selecting on press.
						this.pressedNode = this.NodeFromPoint(((int)m.LParam) & 0xFFFF, ((int)m.LParam) >> 16);
						m.Result = IntPtr.Zero;
						return;
					}
					break;
				case 0x0202: //WM_LBUTTONUP
					if (!this.FullRowSelect)
					{
						// A node is selected only if the release lands on the pressed node; a
						// press on A released over B selects nothing.
						if (this.pressedNode != null)
						{
							if (this.pressedNode == this.NodeFromPoint(((int)m.LParam) & 0xFFFF, ((int)m.LParam) >> 16))
								SelectedNode = this.pressedNode;
							this.pressedNode = null;
						}

						m.Result = IntPtr.Zero;
						return;
					}
					break;
				case 0x0204: //WM_RBUTTONDOWN
					// Right presses never reach the native control.
					m.Result = IntPtr.Zero;
					return;
			}

			base.WndProc(ref m);
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			e.DrawDefault = false;
			// DrawDefault is false so the native control paints nothing, and base.OnDrawNode
			// raises the DrawNode event before the painting below.
			base.OnDrawNode(e);

			var cNode = e.Node as IconTreeNode;
			// FullBounds is wider than Bounds by the icon and tag, so the background and selection
			// cover them.
			var r = (cNode != null) ? cNode.FullBounds : e.Node.Bounds;
			// A selected IconTreeNode with HighlightSelected false gets no fill or border.
			var hot = (cNode == null || cNode.HighlightSelected) && e.Node.IsSelected;
			var hotColor = (cNode != null) ? cNode.SelectionBackColor : SystemColors.Highlight;
			var hotTextColor = (cNode != null) ? cNode.SelectionForeColor : SystemColors.HighlightText;
			if (!r.IsEmpty)
			{
				// Clears the whole row width before drawing, so nothing from an earlier paint
				// stays visible.
				e.Graphics.FillRectangle(SystemBrushes.Window,
					new Rectangle(0, r.Y, Width - 1, r.Height - 1));
				var w = (cNode != null && cNode.Icons != null) ? cNode.Icons.ImageSize.Width : 0;

				// Left edge of the icon: with Level 2, Indent 19 and Margin.Size.Width 6 it is 44.
				var iconLeft = e.Node.Level * Indent + Margin.Size.Width;
				if (hot)
				{
					var widthDifference = 0;
					// The full-row highlight stops before the vertical scroll bar.
					if (HasVerticalScrollBar())
						widthDifference = SystemInformation.VerticalScrollBarWidth;

					var selectedRectangle = new Rectangle(0, r.Y, 0, r.Height - 1);
					if (FullRowSelect)
						selectedRectangle.Width = Width - widthDifference - 4;
					else
					{
						// Without full-row select, the highlight starts after the icon and covers
						// only text and tag.
						selectedRectangle.X = iconLeft + w;
						selectedRectangle.Width = r.Width - w;
					}

					// No fill while editing, so the edit box is not painted over; the border below
					// is still drawn.
					if (!e.Node.IsEditing)
					{
						if (hotColor != Color.Transparent)
						{
							using (Brush b = new SolidBrush(hotColor))
								e.Graphics.FillRectangle(b, selectedRectangle);
						}
					}
					using (var p = new Pen(Color.Black))
					{
						p.DashStyle = this.LineDashStyle;
						// Shrinks by one pixel because DrawRectangle draws one pixel past the
						// width and height, which would spill outside the filled area.
						selectedRectangle.Width--;
						selectedRectangle.Height--;
						e.Graphics.DrawRectangle(p, selectedRectangle);
					}
				}

				if (this.ShowDottedLines || ShowRootLines)
				{
					using (var p = new Pen(Color.Black))
					{
						// Vertical middle of the row, where the horizontal elbow is drawn.
						var y = (e.Bounds.Top + e.Bounds.Bottom) / 2;

						p.DashStyle = this.RootLineDashStyle;
						var hasLine = (e.Node.Level == 0 && ShowRootLines) || e.Node.Level > 0 && this.ShowDottedLines;
						if (hasLine)
						{
							if (e.Node.IsExpanded)
							{
								// Line from just below the middle of an expanded node down into
								// its children: at Level 1, Indent 19 and 16-pixel icons it sits
								// at x 5 + 19 + 8 = 32.
								var childLineLeft = LineOffset + (e.Node.Level * Indent) + (w / 2);
								e.Graphics.DrawLine(p, childLineLeft, y + 1, childLineLeft, e.Bounds.Bottom);
							}
						}

						if (e.Node.Level > 0)
						{
							// Half the parent's icon width, so this node's elbow lines up with the
							// line the parent drew below its own icon.
							var parentImageWidth = 0;
							if (e.Node.Parent != null && e.Node.Parent is IconTreeNode)
							{
								var pNode = e.Node.Parent as IconTreeNode;
								if (pNode.Icons != null)
									parentImageWidth = pNode.Icons.ImageSize.Width / 2;
							}

							var needLastLine = (e.Node.Level == 1 && ShowRootLines) || (e.Node.Level > 1 && this.ShowDottedLines);
							// With dotted lines off, only column 0 is considered, and only when
							// ShowRootLines starts the loop at 0.
							var aLevel = ((this.ShowDottedLines) ? e.Node.Level : 1);
							// For each ancestor column i, the walk finds the ancestor at level i
							// and its child on the path. If that child is not the ancestor's last
							// child, more siblings follow below, so a full-height line passes
							// through this row.
							for (var i = ((ShowRootLines) ? 0 : 1); i < aLevel; i++)
							{
								TreeNode tempNode = e.Node, tempNode2 = e.Node;

								while (tempNode.Level != i)
								{
									tempNode2 = tempNode;
									tempNode = tempNode.Parent;
								}

								if (tempNode2 != tempNode.LastNode)
								{
									int nextNodeLeft;
									if (tempNode == e.Node)
									{
										nextNodeLeft = LineOffset + (i * Indent) + parentImageWidth;
										e.Graphics.DrawLine(p, nextNodeLeft, e.Bounds.Top, nextNodeLeft, e.Bounds.Top + e.Bounds.Height);
										continue;
									}

									var nextImageWidth = 0;
									var tNode = tempNode as IconTreeNode;
									if (tNode != null && tNode.Icons != null)
										nextImageWidth = tNode.Icons.ImageSize.Width / 2;

									// Same x as the ancestor's own child line: at i 1, Indent 19
									// and 16-pixel icons it is 32, matching the expanded-node line
									// above.
									nextNodeLeft = LineOffset + (i * Indent) + nextImageWidth;
									e.Graphics.DrawLine(p, nextNodeLeft, e.Bounds.Top, nextNodeLeft, e.Bounds.Top + e.Bounds.Height);
								}
							}

							var nodeLeft = LineOffset + ((e.Node.Level - 1) * Indent) + parentImageWidth;
							if (needLastLine)
							{
								// Only the last child cuts its vertical line at the middle,
								// forming the corner; other children get a full-height line in the
								// loop.
								if (e.Node.Parent.LastNode == e.Node)
									e.Graphics.DrawLine(p, nodeLeft, e.Bounds.Top, nodeLeft, y);

								// Elbow from just right of the parent column to the center of this
								// node's icon.
								e.Graphics.DrawLine(p, nodeLeft + 1, y, iconLeft + w / 2, y);
							}
						}
					}
				}

				if (cNode != null)
				{
					if (cNode.Icons != null)
					{
						// A non-empty IconKey wins and is turned into an index, -1 if the key is
						// absent. An index past the list end is reset to -1. IconIndex repaints
						// only on change.
						if (!string.IsNullOrEmpty(cNode.IconKey))
							cNode.IconIndex = cNode.Icons.Images.IndexOfKey(cNode.IconKey);
						else if (cNode.IconIndex >= cNode.Icons.Images.Count)
							cNode.IconIndex = -1;

						if (cNode.IconIndex >= 0)
						{
							var img = cNode.Icons.Images[cNode.IconIndex];
							// Centers the image and lifts it one pixel: Bounds.Y 42, Height 21 and
							// a 16-pixel image give a top of 43.
							var imgTop = e.Bounds.Y + e.Bounds.Height / 2 - img.Height / 2 - 1;

							e.Graphics.DrawImage(img, new Rectangle(iconLeft, imgTop, img.Width, img.Height),
							new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
							// The text starts right after the drawn icon.
							iconLeft += img.Width;
							// The image list hands out a new copy of the image on each call.
							img.Dispose();
						}
					}
				}

				if (!r.IsEmpty)
				{
					// While editing, the edit box shows the text, so none is drawn.
					if (!e.Node.IsEditing)
					{
						var nodeFont = (e.Node.NodeFont != null) ? e.Node.NodeFont : Font;
						r.X = iconLeft + 1;

						r.Y = r.Y - 1;
						var size = TextRenderer.MeasureText(e.Node.Text, nodeFont);
						// Width is set to the measured text so the tag can start right after it.
						r.Width = size.Width;
						TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, r, hot ? hotTextColor : ForeColor);

						if (e.Node.Tag != null)
						{
							if (e.Node.Tag is string)
							{
								// The tag uses a font one unit smaller, overlaps the text's right
								// padding by two pixels, and turns grey or TagColor unless the row
								// is highlighted. This font is made on each paint and disposed
								// after use.
								nodeFont = new Font(nodeFont.FontFamily, nodeFont.Size - 1);
								r.X = r.X + (r.Width - 2);
								r.Width = TextRenderer.MeasureText((string)e.Node.Tag, nodeFont).Width;
								TextRenderer.DrawText(e.Graphics, (string)e.Node.Tag, nodeFont, r, hot ? hotTextColor : (cNode != null) ? cNode.TagColor : SystemColors.GrayText);
								nodeFont.Dispose();
							}
						}
					}
				}
			}
		}
    }
}
