/*
 * Lists the books in rows. Init clears the pane and adds the device's own books as the first row,
 * which it selects, and AddDeepSearchBookLists appends a row for each searcher's finds. Every book
 * shown is also kept in a map by Source, which IsNew and GetCheckedBooks read. Selecting a row
 * highlights only that row, exposes its tracks and raises SelectedBookListChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;

namespace pribera
{
    /// <summary>
    /// The books twin of P12VideoListsPane: one list for the device's PDF files, and one for the
    /// books each deep search finds.
    /// </summary>
    public class P14BookListsPane : P1PaneBase
    {
        /// <summary>
        /// Set by the constructor, so GetInstance returns the most recently created pane.
        /// </summary>
        static P14BookListsPane instance;
        public static P14BookListsPane GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps each book's Source to the book, so a book found again is not added twice.
        /// </summary>
        Dictionary<string, TrackAbstractBase> dictAddedBooks = new Dictionary<string, TrackAbstractBase>();

        public P14BookListsPane()
        {
            instance = this;
        }

        /// <summary>
        /// Hides the base ClearPane instead of overriding it, so the map is cleared only when the
        /// call goes through this type.
        /// </summary>
        public new void ClearPane()
        {
            base.ClearPane();
            dictAddedBooks.Clear();
        }

        public event EventHandler SelectedBookListChanged;
        public TrackAbstractBase[] SelectedBookList { get; private set; }

        /// <summary>
        /// Every checked book; the count and size cover those not yet recovered.
        /// </summary>
        public List<TrackAbstractBase> GetCheckedBooks(out int notRecoveredCount, out ulong notRecoveredSize)
        {
            notRecoveredCount = 0;
            notRecoveredSize = 0;

            List<TrackAbstractBase> books = new List<TrackAbstractBase>();
            foreach (TrackAbstractBase book in dictAddedBooks.Values)
            {
                if (book.Checked)
                {
                    books.Add(book);
                    if (book.Recovery == RecoveryResult.NotRecovered)
                    {
                        notRecoveredCount++;
                        // FileSize is cast to ulong, and only unrecovered checked books are
                        // counted; for example, two such books of 1,000 and 500 bytes give 2 and
                        // 1,500.
                        notRecoveredSize += (ulong)book.FileSize;
                    }
                }
            }
            return books;
        }

        public bool IsNew(string bookSource)
        {
            return !dictAddedBooks.ContainsKey(bookSource);
        }

        public void Init(List<Track> books)
        {
            ClearPane();

            P12TrackListControl p12Item = new P12TrackListControl();
            p12Item.SetIPodTrackList(books, Properties.Resources.find_book, string.Format("iTunes ({0} {1})", books.Count, Loc.S.P14PDF_files),
                FileCategories.Book);
            addBookList(p12Item);

            // Adding the row and selecting it go through Invoke, so they run on the thread that
            // owns the pane; unlike AddDeepSearchBookLists, this does not check for a handle
            // first.
            this.Invoke((MethodInvoker)(() =>
            {
                tlpLists.Controls.Add(p12Item);
                p12TrackListControl_Selected(p12Item, null);
            }));
        }

        internal void AddDeepSearchBookLists(IOSDeepSearcher iOSDeepSearcher)
        {
            P12TrackListControl p12Item = new P12TrackListControl();
            p12Item.SetIOSDeepSearchBookList(iOSDeepSearcher);
            addBookList(p12Item);

            // Invoke cannot run without a handle, so the row's books are still mapped but the row
            // is not shown.
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    tlpLists.Controls.Add(p12Item);
                }));
            }
        }

        private void addBookList(P12TrackListControl p12Item)
        {
            p12Item.Margin = new Padding(0);
            p12Item.MaximumSize = new Size(2000, 36);
            p12Item.Dock = DockStyle.Fill;
            p12Item.Selected += new EventHandler(p12TrackListControl_Selected);

            foreach (TrackAbstractBase book in p12Item.TrackList)
            {
                // Dictionary.Add throws on a Source that is already mapped, so each book added
                // must be new to the pane.
                dictAddedBooks.Add(book.Source, book);
            }
        }

        void p12TrackListControl_Selected(object sender, EventArgs e)
        {
            tlpLists.Focus();

            foreach (Control ctrl in tlpLists.Controls)
            {
                if (ctrl is P12TrackListControl)
                {
                    (ctrl as P12TrackListControl).HighLighted = false;
                }
            }
            P12TrackListControl item = sender as P12TrackListControl;
            SelectedBookList = item.TrackList;
            item.HighLighted = true;

            // Sender and args are both null; handlers read SelectedBookList instead.
            SelectedBookListChanged(null, null);
        }
    }
}
