/*
 * Builds a grid cell whose content is one bitmap stacking one or more rendered rows, each row a
 * picture of hero icons with stat text. Each Cell_stat_vs_hero_row renders and freezes its own
 * bitmap in its constructor and records vs_center_position, the x within that bitmap that must
 * line up across rows. The cell constructor then draws the rows top to bottom, shifting each one
 * right so those positions align, with any row's separate stat text at the left. The rows'
 * ToString descriptions become the cell's display text, tooltip and code, and their value_sort
 * values add up to the cell's sort key.
 */
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell {
	public class Cell_stat_vs_hero : Cell_base {
		public ImgData img { get; private set; }

		public Cell_stat_vs_hero(bool isCode, System.Collections.Generic.IEnumerable<Cell_stat_vs_hero_row> listData, System.Windows.Media.Brush color = null, bool isFixed = false) : base(string.Join(System.Environment.NewLine, listData), color, isFixed)
		{
			// An empty list gives a sort value of 0, and the block below is skipped, so img stays
			// null.
			value_sort = listData.Sum(s => s.value_sort);
			if (listData.Count() > 0)
			{
				System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
				int sumHeight = 0;

				// Width of the left stat column; the 8 px gap is added only when at least one row
				// carries separate stat text.
				int stat_width = (int)(listData.Max(m => m.stat?.Width ?? 0));
				if (stat_width > 0)
				{
					stat_width += 8;
				}
				int bmp_width = (int)listData.Max(m => m.bmp.Width);
				// The largest center is the alignment target: every other row is pushed right by
				// the difference.
				int vs_center_position = (int)listData.Max(m => m.vs_center_position);
				double vs_move_x = 0;

				using (System.Windows.Media.DrawingContext drawingContext = drawingVisual.RenderOpen())
				{
					foreach (var row in listData)
					{
						if (row.stat != null)
						{
							drawingContext.DrawText(row.stat, new System.Windows.Point(0, sumHeight + 2));
						}						
						// Example: with centers 50 and 80, the row whose center is 50 is drawn 30
						// px further right, so both centers land at 80 past the stat column.
						drawingContext.DrawImage(row.bmp, new System.Windows.Rect(stat_width + (vs_center_position - row.vs_center_position), sumHeight, row.bmp.Width, row.bmp.Height));

						// Tracks the largest shift so the final bitmap is widened enough for the
						// shifted rows.
						vs_move_x = System.Math.Max(vs_move_x, vs_center_position - row.vs_center_position);

						// Rows are 4 px apart; the last gap is kept, so the bitmap has 4 px of
						// padding at the bottom.
						sumHeight += (int)row.bmp.Height + 4;
					}
				}

				// At 96 DPI one pixel equals one WPF device-independent unit, so the layout sizes
				// above map directly to pixels.
				System.Windows.Media.Imaging.RenderTargetBitmap renderTargetBitmap = new System.Windows.Media.Imaging.RenderTargetBitmap(bmp_width + stat_width + (int)vs_move_x, sumHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
				renderTargetBitmap.Render(drawingVisual);
				// Joining the rows uses their ToString, which is each row's desc text.
				string code = string.Join(System.Environment.NewLine, (from s in listData select s));

				img = new ImgData(renderTargetBitmap) { isCode = isCode, code = code, text = code, tooltip = code };
			}
		}

		public override string ToString()
		{
			return this.value_display;
		}

		/// <summary>
		/// One rendered row: a frozen bitmap, its alignment point, an optional stat text that the
		/// cell draws at the left, and a sort value.
		/// </summary>
		public class Cell_stat_vs_hero_row {
			public double value_sort;
			private string desc;
			public double vs_center_position;
			public System.Windows.Media.FormattedText stat;
			public System.Windows.Media.Imaging.RenderTargetBitmap bmp;

			/// <summary>
			/// Lays out team1 icons, a bold VS and team2 icons on one 24 px line. Example with two
			/// icons per team: team1 icons sit at x 0 and 26, width becomes 52, then 56 after the
			/// gap, so VS starts at 56 and the center is 56 plus half its width.
			/// </summary>
			public Cell_stat_vs_hero_row(System.Collections.Generic.IEnumerable<ImgData> team1, System.Collections.Generic.IEnumerable<ImgData> team2, string stat, double value_sort)
			{
				this.value_sort = value_sort;
				this.desc = $"{stat}: {string.Join(", ", team1)} VS {string.Join(", ", team2)}";

				this.stat = new System.Windows.Media.FormattedText(stat, System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface("Segoe UI"), 14, System.Windows.Media.Brushes.Black);

				System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
				int width = 0;
				int img_size = 24;
				using (System.Windows.Media.DrawingContext drawingContext = drawingVisual.RenderOpen())
				{
					foreach (var item in team1)
					{
						drawingContext.DrawImage(item.icon, new System.Windows.Rect(width, 0, img_size, img_size));
						width += img_size + 2;
					}

					width += 4;

					var vs_text = new System.Windows.Media.FormattedText("VS", System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface("Segoe UI"), 14, System.Windows.Media.Brushes.Black);
					vs_text.SetFontWeight(System.Windows.FontWeights.Bold);
					drawingContext.DrawText(vs_text, new System.Windows.Point(width, 2));
					this.vs_center_position += width + vs_text.Width / 2;
					width += (int)vs_text.Width;
					width += 4;

					foreach (var item in team2)
					{
						drawingContext.DrawImage(item.icon, new System.Windows.Rect(width, 0, img_size, img_size));
						width += img_size + 2;
					}
				}

				this.bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(width, img_size, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
				this.bmp.Render(drawingVisual);
				this.bmp.Freeze();
			}

			/// <summary>
			/// Stacks each team's icons on its own line, 26 px lower each time; width is not reset
			/// between teams, so each team starts right of the previous team's last icon. The stat
			/// text follows to the right.
			/// </summary>
			public Cell_stat_vs_hero_row(System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<ImgData>> heroesPerTeam, string stat, double value_sort)
			{
				this.value_sort = value_sort;
				this.desc = $"{string.Join("; ", (from s in heroesPerTeam select string.Join(", ", s)))}: {stat}";

				System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
				int width = 0;
				int img_size = 24;
				int y = 0;
				using (System.Windows.Media.DrawingContext drawingContext = drawingVisual.RenderOpen())
				{
					foreach (var team in heroesPerTeam)
					{
						foreach (var item in team)
						{
							drawingContext.DrawImage(item.icon, new System.Windows.Rect(width, y, img_size, img_size));
							width += img_size + 2;
						}
						y += img_size + 2;
					}

					// width + 2 is the middle of the 4 px gap before the stat text, which becomes
					// the alignment point.
					this.vs_center_position = System.Math.Max(this.vs_center_position, width + 2);
					width += 4;

					var stat_text = new System.Windows.Media.FormattedText(stat, System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface("Segoe UI"), 14, System.Windows.Media.Brushes.Black);
					// The text is centered vertically against the stack height y.
					drawingContext.DrawText(stat_text, new System.Windows.Point(width, (y - stat_text.Height) / 2));
					width += (int)stat_text.Width;
				}

				// y includes a trailing 2 px gap, hence y - 2; the 24 px minimum keeps a usable
				// height when there are no teams.
				this.bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(width, System.Math.Max(img_size, y - 2), 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
				this.bmp.Render(drawingVisual);
				this.bmp.Freeze();
			}

			/// <summary>
			/// Places teams side by side, separated by VS, with each player as a line of icons and
			/// each team's stat text written below all the icons.
			/// </summary>
			public Cell_stat_vs_hero_row(System.Collections.Generic.IEnumerable<HeroesTeam> heroesVS)
			{
				this.value_sort = 0;
				this.desc = $"{string.Join(" VS ", (from s in heroesVS select s.desc))}";

				System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
				int imgSize = 24;
				int width = 0, offset_x = 0, height = 0;
				var heroesTeams = heroesVS.ToList();
				using (System.Windows.Media.DrawingContext drawingContext = drawingVisual.RenderOpen())
				{
					var vs_text = new System.Windows.Media.FormattedText("VS", System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface("Segoe UI"), 14, System.Windows.Media.Brushes.Black);
					vs_text.SetFontWeight(System.Windows.FontWeights.Bold);
					// VS gets 20 px of space on each side: the text is drawn 20 px after the
					// recorded position.
					int vs_space = (int)vs_text.Width + 40;

					var vsPositionList = new System.Collections.Generic.List<int>();
					for (int c = 0; c < heroesTeams.Count; c++)
					{
						int teamHeight = 0, teamOffset_x = 0;
						heroesTeams[c].text = new System.Windows.Media.FormattedText(heroesTeams[c].stat, System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface("Segoe UI"), 14, System.Windows.Media.Brushes.Black);
						System.Collections.Generic.Dictionary<int, int> drawOffsetPosition = null;
						// The team's icon slot count is its widest player's image count; a team
						// with no players gets no slots.
						var maxHeroPerPlayer = heroesTeams[c]?.heroesInTeam.Count() == 0 ? 0 : heroesTeams[c].heroesInTeam.Max(m => m.img.Count());
						int dict_x = width;
						// For the left team, slots are numbered right to left and each player's
						// images are reversed, so rows end flush against the VS. Example with 3
						// slots and a player with images A, B: B takes slot 1 (rightmost) and A
						// slot 2, giving the row "_ A B".
						if (c == 0) //quem aparece ŕ esquerda
						{
							heroesTeams[c].text.TextAlignment = System.Windows.TextAlignment.Right;
							int modifyText = (imgSize + 2) * maxHeroPerPlayer;
							// When the stat text is wider than the icon block, the icons move
							// right by the difference plus 10, so the icons and the text end at
							// the same x.
							int stat2Width = (int)(heroesTeams[c].text.Width > modifyText ? heroesTeams[c].text.Width - modifyText + 10 : 0);
							// The text uses right alignment without a maximum width, so its
							// drawing origin marks its right edge; this offset puts that edge at
							// the end of the icon block.
							teamOffset_x = (int)(heroesTeams[c].text.Width > modifyText ? heroesTeams[c].text.Width + 10 : modifyText);
							dict_x += stat2Width;
							drawOffsetPosition = Enumerable.Range(1, maxHeroPerPlayer).OrderByDescending(o => o).ToDictionary(d => d, d => { int pos = dict_x; dict_x += imgSize + 2; return pos; });
						}
						else
						{
							// Other teams fill slots left to right in the players' own image
							// order.
							drawOffsetPosition = Enumerable.Range(1, maxHeroPerPlayer).ToDictionary(d => d, d => { int pos = dict_x; dict_x += imgSize + 2; return pos; });
						}
						if (drawOffsetPosition?.Count() > 0)
						{
							foreach (var player in heroesTeams[c].heroesInTeam)
							{
								int x = 1;
								var imgList = player.img;
								if (c == 0)
									imgList = imgList.Reverse();
								foreach (var player_img in imgList)
								{
									drawingContext.DrawImage(player_img.icon, new System.Windows.Rect(drawOffsetPosition[x], teamHeight, imgSize, imgSize));
									x++;
								}
								teamHeight += imgSize + 2;
								height = System.Math.Max(height, teamHeight);
							}
							width += drawOffsetPosition.Max(m => m.Value) + imgSize + 2;
						}

						heroesTeams[c].offset_x = offset_x + teamOffset_x;
						// Ensures the layout is at least as wide as this team's stat text.
						width = System.Math.Max(width, offset_x + (int)heroesTeams[c].text.Width);

						if (c < heroesTeams.Count - 1)
						{
							// The VS slot starts where this team ends; the last team gets none.
							vsPositionList.Add(width);
							width += vs_space;
						}

						offset_x = width;
					}

					foreach (var vsPosition in vsPositionList)
					{
						// VS is placed about half an icon above the middle of the icon stacks.
						drawingContext.DrawText(vs_text, new System.Windows.Point(vsPosition + 20, System.Math.Max(0, height / 2 - 12)));
						this.vs_center_position += vsPosition + 20 + vs_text.Width / 2;
					}
					foreach (var heroTeam in heroesTeams)
					{
						// All stat texts share one baseline just below the tallest team's icons.
						drawingContext.DrawText(heroTeam.text, new System.Windows.Point(heroTeam.offset_x, height));
					}

					// 10 px of bottom padding plus the tallest stat text.
					height += 10;
					height += (int)heroesTeams.Max(m => m.text.Height);
				}

				this.bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(width, height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
				this.bmp.Render(drawingVisual);
				this.bmp.Freeze();
			}

			public override string ToString()
			{
				return $"{this.desc}";
			}

			/// <summary>
			/// One side of a VS row; offset_x and text are filled in by the row constructor during
			/// layout.
			/// </summary>
			public class HeroesTeam {
				public System.Collections.Generic.IEnumerable<HeroesPlayer> heroesInTeam;
				public string stat;
				public int offset_x;
				public System.Windows.Media.FormattedText text;
				public string desc => $"{stat.Replace(System.Environment.NewLine, " - ")}: [{string.Join("; ", (from s in heroesInTeam select s.desc))}]";

				public HeroesTeam(System.Collections.Generic.IEnumerable<HeroesPlayer> heroesInTeam, string stat)
				{
					this.heroesInTeam = heroesInTeam;
					this.stat = stat;
				}
			}
			
			/// <summary>
			/// One player's icons, drawn on a single line.
			/// </summary>
			public class HeroesPlayer {
				public System.Collections.Generic.IEnumerable<ImgData> img;
				public string desc => $"{string.Join(", ", img)}";

				public HeroesPlayer(System.Collections.Generic.IEnumerable<ImgData> img)
				{
					this.img = img;
				}
			}
		}
	}
}
