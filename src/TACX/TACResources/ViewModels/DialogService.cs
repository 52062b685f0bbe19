/*
 * A shared instance that wraps MessageBox.Show, which blocks until the user closes the box.
 */
using System.Windows;

namespace TACResources.ViewModels
{
    public class DialogService
    {
        public static readonly DialogService Instance = new DialogService();

        public void ShowMessage(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }
    }
}
