/*
 * xUnit tests that run App through the stub Application.Run with console output captured. They
 * check the grid's top rows, the Edit button in a child table and the message it shows, and how an
 * unhandled exception is reported.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using SilverlightApplication2;
using Xunit;

public class AppTests
{
    private readonly StringWriter console = new StringWriter();

    private readonly App app = new App();

    /// <summary>
    /// xUnit makes a new instance for each test, so each test captures console output, where the
    /// stubs' MessageBox and Eval write, in its own writer.
    /// </summary>
    public AppTests()
    {
        Console.SetOut(this.console);
    }

    [Fact]
    public void StartShowsTenExpandableRows()
    {
        this.app.Run();
        var rows = ((Page)this.app.RootVisual).RadGridView1.Rows;
        Assert.Equal("0123456789", string.Concat(rows.Select(row => ((TextBlock)row.Cells[0]).Text)));
        Assert.All(rows, row => Assert.True(row.Record.IsExpandableRecord));
    }

    [Fact]
    public void EditShowsChildId()
    {
        this.app.Run();
        var grid = ((Page)this.app.RootVisual).RadGridView1;
        var children = grid.Expand(grid.Rows[2]);
        Button edit = (Button)children[5].Cells[1];
        Assert.Equal((10, "5", "Edit", 50.0, false), (children.Count, ((TextBlock)children[5].Cells[0]).Text, edit.Content, edit.Width, children[5].Record.IsExpandableRecord));
        edit.OnClick();
        Assert.Equal("MessageBox: 5", this.console.ToString().Trim());
    }

    [Fact]
    public void ErrorIsReportedAfterTheHandler()
    {
        // The console must still be empty when this handler runs, which proves the report is
        // written only after it.
        this.app.UnhandledException += (sender, e) => Assert.Equal("", this.console.ToString());
        this.app.Run(() => throw new Exception("a \"b\"\r\nc\n\\"));
        Assert.StartsWith("Eval: throw new Error(\"Unhandled Error in Silverlight 2 Application a 'b'\\nc\\n\\\\   at ", this.console.ToString());
    }
}
