/*
 * Lists books found by a search in a checked list box for the user to pick from. AddBook wraps
 * each path and info string in a Book, whose ToString gives the text shown for the item, and
 * ResetPanel empties the list. SetBooksFoundInItunesDB stores a track list in a static field
 * shared by every panel.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.Parsers;

namespace pribera
{
    public partial class DigBookPanel : UserControl
    {
        public DigBookPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so one list is shared by every DigBookPanel instance and is replaced as a whole
        /// by each call to SetBooksFoundInItunesDB.
        /// </summary>
        public static List<Track> BooksFoundInITunes;

        public void ResetPanel()
        {
            chkLstBooks.Items.Clear();
        }

        public void AddBook(string bookPath, string bookInfo)
        {
            // Invoke needs a window handle, so a book passed in before the control's handle exists
            // is not added at all.
            if (this.IsHandleCreated)
            {
                // AddBook can be called in a thread, in that case it has to be invoked.
                this.Invoke((MethodInvoker)delegate()
                {
                    chkLstBooks.Items.Add(new Book(bookPath, bookInfo));
                });
            }
        }

        public void SetBooksFoundInItunesDB(List<Track> books)
        {
            BooksFoundInITunes = books;
        }
    }

    class Book
    {
        public string BookPath { get; private set; }
        public string BookInfo { get; private set; }

        public Book(string bookPath, string bookInfo)
        {
            this.BookPath = bookPath;
            this.BookInfo = bookInfo;
        }

        /// <summary>
        /// The checked list box shows this text. For example, path "/a/b.epub" with empty info
        /// shows "b.epub: /a/b.epub".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(BookInfo))
            {
                string file = Path.GetFileName(BookPath);
                return string.Format("{0}: {1}", file, BookPath);
            }
            else
            {
                return string.Format("{0}: {1}", this.BookInfo, this.BookPath);
            }
        }
    }
}
