/*
 * A text block that shows Text split into inline pieces: each RichTexts entry takes the places
 * where its DecorationText occurs, and the plain text between them becomes further TSRichText
 * pieces. GenerateText rebuilds Inlines whenever Text changes, when the control loads, and when
 * any entry raises DecorationTextChangedEvent. Pieces are keyed by their start index, and the key
 * order gives the order of the inlines. For Text "a X b X" and one entry "X", the result is "a ",
 * the entry, " b ", and then a copy of "X".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CYSAREX.ControlLib.Controls
{
	public class TSRichTextBlock : TextBlock
	{
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TSRichTextBlock), new PropertyMetadata(string.Empty, TextPropertyChangedCallback));
		public string Text
		{
			get
			{
				return (string)(base.GetValue(TSRichTextBlock.TextProperty));
			}
			set
			{
				base.SetValue(TSRichTextBlock.TextProperty, value);
			}
		}

		public static readonly DependencyProperty RichTextsProperty = DependencyProperty.Register("RichTexts", typeof(RichTextCollection), typeof(TSRichTextBlock), new PropertyMetadata(null));
		public RichTextCollection RichTexts
		{
			get
			{
				return (RichTextCollection)(base.GetValue(TSRichTextBlock.RichTextsProperty));
			}
			set
			{
				base.SetValue(TSRichTextBlock.RichTextsProperty, value);
			}
		}

		public TSRichTextBlock()
			: base()
		{
			// Each instance gets its own collection, which items declared in markup are added to.
			RichTexts = new RichTextCollection();
			// Removing before adding keeps the handler from being attached twice to this instance.
			Loaded -= RichTextBlock_Loaded;
			Loaded += RichTextBlock_Loaded;
		}

		void RichTextBlock_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{

			// Subscription waits for Loaded, once the markup has filled the collection; a later
			// Loaded subscribes only the entries present by then.
			if (RichTexts != null && RichTexts.Count > 0)
			{
				foreach (var richtext in RichTexts)
				{
					richtext.DecorationTextChangedEvent -= RichTexts_DecorationTextChangedEvent;
					richtext.DecorationTextChangedEvent += RichTexts_DecorationTextChangedEvent;
				}
			}

			GenerateText();
		}

		void RichTexts_DecorationTextChangedEvent(object sender, EventArgs e)
		{
			// The rebuild is queued on the application dispatcher rather than run in the handler,
			// so it happens on the UI thread once the change has finished.
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
			{
				GenerateText();
			}));
		}

		private void GenerateTextWithRuns()
		{
			try
			{
				var txt = Text;
				Dictionary<int, TSRichText> insertrichtext = new Dictionary<int, TSRichText>();

				foreach (TSRichText rich in RichTexts)
				{
					string decoration = rich.DecorationText;
					int start = txt.IndexOf(decoration, StringComparison.CurrentCultureIgnoreCase);
					if (start >= 0)
					{
						rich.StartIndex = start;
						rich.Length = decoration.Length;
						insertrichtext.Add(start, rich);
						txt = txt.Remove(start, decoration.Length);
						txt = txt.Insert(start, new string('^', rich.DecorationText.Length));
					}
				}

				if (insertrichtext.Count > 0)
				{
					insertrichtext = insertrichtext.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value);
					this.Inlines.Clear();
					for (int i = 0; i < insertrichtext.Count; i++)
					{
						var current = insertrichtext.ElementAt(i);
						int key = current.Key;
						if (i == 0)
						{
							if (key != 0)
								AddRunText(txt, 0, key);
						}
						else
						{
							var previous = insertrichtext.ElementAt(i - 1);
							int previousEnd = previous.Key + previous.Value.Length;
							AddRunText(txt, previousEnd, key - previousEnd);
						}
						current.Value.DataContext = this.DataContext;
						this.Inlines.Add(current.Value);
						if (i == insertrichtext.Count - 1)
						{
							int end = key + current.Value.Length;
							if (end < txt.Length)
								AddRunText(txt, end, txt.Length - end);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds a separate element holding a copy of the phrase found at startIndex, because a
		/// single element can sit in Inlines only once.
		/// </summary>
		private TSRichText NewRichText(string text, int startIndex, int count, bool isDecoration)
		{
			var rich = new TSRichText();
			rich.BeginInit();
			rich.StartIndex = startIndex;
			rich.Length = count;
			rich.DecorationText = text.Substring(startIndex, count);
			rich.EndInit();
			rich.DataContext = this.DataContext;
			return rich;
		}

		private void AddRunText(string text, int startIndex, int count)
		{
			var tmpRun = new Run();
			tmpRun.Text = text.Substring(startIndex, count);
			Inlines.Add(tmpRun);
		}
		private void GenerateText()
		{
			try
			{
				var txt = Text;//替换的互斥问题

				// Splitting on every phrase at once leaves the plain segments between phrases. With no
				// phrase to split on, the whole text is one segment, as Split would cut at whitespace.
				string[] arr = RichTexts.Any(p => !string.IsNullOrEmpty(p.DecorationText))
					? Text.Split(RichTexts.Select(p => p.DecorationText).ToArray(), StringSplitOptions.RemoveEmptyEntries)
					: new[] { Text };
				// Start index to piece. Two pieces with the same start make Add throw; the catch
				// below then leaves the old inlines in place, because Inlines is cleared only
				// after both loops.
				Dictionary<int, TSRichText> insertrichtext = new Dictionary<int, TSRichText>();

				foreach (TSRichText rich in RichTexts)
				{
					rich.DataContext = this.DataContext;
					// The first occurrence gets the element and each later one a plain copy of the
					// phrase; Replace then masks every occurrence with '^' so later searches cannot
					// match inside it.
					if (!string.IsNullOrEmpty(rich.DecorationText) && txt.Contains(rich.DecorationText))
					{
						// An entry whose phrase is already masked by an earlier entry fails the
						// Contains test and is left out.
						rich.StartIndex = txt.IndexOf(rich.DecorationText);
						rich.Length = rich.DecorationText.Length;
						insertrichtext.Add(rich.StartIndex, rich);
						for (int tmpStart = txt.IndexOf(rich.DecorationText, rich.StartIndex + rich.Length); tmpStart >= 0; tmpStart = txt.IndexOf(rich.DecorationText, tmpStart + rich.Length))
							insertrichtext.Add(tmpStart, NewRichText(txt, tmpStart, rich.Length, true));
						txt = txt.Replace(rich.DecorationText, new string('^', rich.DecorationText.Length));
					}
				}

				foreach (var item in arr)
				{
					// Plain pieces are searched in the masked text, so they cannot land on a
					// phrase. Only the piece found is masked, so a piece that occurs again, such as
					// a single space, is found at its next place.
					if (txt.Contains(item))
					{
						TSRichText rich = new TSRichText();
						rich.BeginInit();
						rich.StartIndex = txt.IndexOf(item);
						rich.Length = item.Length;
						rich.DecorationText = item;
						rich.EndInit();
						// For "a X b X", "a " is found at 0 and " b " at 3 in the masked text "a ^
						// b ^".
						insertrichtext.Add(rich.StartIndex, rich);
						txt = txt.Remove(rich.StartIndex, item.Length).Insert(rich.StartIndex, new string('^', item.Length));
					}
				}

				// Sorting by start index orders the pieces as they appear in Text, for example 0,
				// 2, 3, 6.
				insertrichtext = insertrichtext.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value);
				this.Inlines.Clear();
				foreach (var item in insertrichtext)
				{
					// Each piece takes this block's DataContext, so bindings inside the pieces
					// resolve against the same data.
					item.Value.DataContext = this.DataContext;
					this.Inlines.Add(item.Value);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Changing Text rebuilds at once against whatever RichTexts holds at that moment.
		/// </summary>
		private static void TextPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is TSRichTextBlock)
			{
				var obj = d as TSRichTextBlock;
				obj.GenerateText();
			}
		}
	}
}
