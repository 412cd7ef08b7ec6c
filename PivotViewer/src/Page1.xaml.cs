/*
 * Declares an empty WPF page with a parameterless constructor and no behaviour.
 */
using System.Windows;
using System.Windows.Controls;


namespace PivotViewer
{
    public class Page1 : Page
    {
        public Page1()
        {
        }
    }
}
