/*
 * An observable collection of TSRichText runs, so bound views see each item added or removed.
 */
using System.Collections.ObjectModel;

namespace CYSAREX.ControlLib.Controls
{
    public class RichTextCollection : ObservableCollection<TSRichText>
    {
        public RichTextCollection()
        {
        }
    }
}
