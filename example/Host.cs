// The start: plays the plug-in's part.
using System;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SilverlightApplication2
{
    public static class Host
    {
        public static void Main(string[] args)
        {
            App app = new App();
            app.Run(delegate
            {
                RadGridView grid = ((Page)app.RootVisual).RadGridView1;
                // With no argument the top rows are listed; otherwise args[0] picks a top row and
                // its child rows are listed instead.
                var rows = args.Length == 0 ? grid.Rows : grid.Expand(grid.Rows[int.Parse(args[0])]);
                foreach (GridViewRow row in rows)
                {
                    // Each row prints as one line of cells joined by " | ": a Button shows its
                    // Content, and any other cell is cast to TextBlock for its Text.
                    Console.WriteLine(string.Join(" | ", row.Cells.Select(cell => cell is Button button ? button.Content : ((TextBlock)cell).Text)));
                }
                if (args.Length > 0)
                {
                    // args[1] indexes the listed child rows, so giving a first argument requires a
                    // second.
                    rows[int.Parse(args[1])].Cells.OfType<Button>().First().OnClick();
                }
            });
        }
    }
}
