/*
 * Wraps each character of a font in a browser item keyed by the character's byte code. At most 256
 * items fit, and a repeated code throws on Add.
 */
using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Model;

namespace Fg2FontEdit.ViewModel.Browser
{
    public class BrowserItemCollectionViewModel : EntityKeyedCollection<BrowserItemCollectionViewModel, BrowserItemViewModel, byte>
    {
        protected override byte GetItemKey(BrowserItemViewModel item)
        {
            return item.Character.Code;
        }

        public BrowserItemCollectionViewModel()
        {
        }

        public BrowserItemCollectionViewModel(CharacterCollection characters)
        {
            // Notifications are off while filling, so observers only ever see the finished
            // collection.
            this.RaiseChangeEvents = false;
            foreach (Character character in characters)
            {
                this.Add(new BrowserItemViewModel(character));
            }
            this.RaiseChangeEvents = true;
        }
    }
}
