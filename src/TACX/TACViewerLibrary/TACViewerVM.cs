/*
 * Loads an XML file into a flat list of indented text lines, which CreateNewWindow binds to a
 * ListBox. Load opens the file with no sharing and keeps the stream until Dispose. A second viewer
 * of the same file therefore fails with TACAlreadyOpenedException. AddLines walks the elements
 * depth first and adds one line per element.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TACLibrary;

namespace TACViewerLibrary
{
    public class TACViewerVM : IDisposable
    {
        private FileStream _stream;

        public string Title { get; set; }

        public bool Crashed { get; set; }

        public ObservableCollection<string> Lines { get; } = new ObservableCollection<string>();

        public Window CreateNewWindow(bool isMainWindow)
        {
            var window = new Window { Title = Title, Content = new ListBox { ItemsSource = Lines } };
            if (isMainWindow)
            {
                Application.Current.MainWindow = window;
            }

            return window;
        }

        public void Load(string filePath)
        {
            try
            {
                // FileShare.None, together with keeping _stream open, locks the file. Any
                // IOException here is reported as the file already being open.
                _stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException ex)
            {
                throw new TACAlreadyOpenedException(filePath + " is already opened.", ex);
            }

            AddLines(XDocument.Load(_stream).Root, 0);
        }

        private void AddLines(XElement element, int depth)
        {
            // For example, <R a="1"> at depth 0 gives R a="1", and its child at depth 1 gets four
            // leading spaces.
            var line = new string(' ', depth * 4) + element.Name.LocalName
                + string.Concat(element.Attributes().Select(a => " " + a.Name.LocalName + "=\"" + a.Value + "\""));
            // Leaf elements append their text, so <Mean>1.5</Mean> becomes Mean: 1.5. Elements
            // that have children show no value.
            Lines.Add(element.HasElements ? line : line + ": " + element.Value);
            foreach (var child in element.Elements())
            {
                AddLines(child, depth + 1);
            }
        }

        public void Dispose()
        {
            _stream?.Dispose();
        }
    }
}
