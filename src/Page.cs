/*
 * Fills a grid with ten top-level objects, each holding ten children. Every record with child
 * items gets an expandable child table that lists the children's IDs beside an Edit button, which
 * shows the clicked row's ID in a message box. The child table is built per record in the
 * record-creation handler. Child records have null Items, so they stay flat.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace SilverlightApplication2
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
            // Items is a deferred LINQ query, so new child objects are created each time it is
            // enumerated.
            this.RadGridView1.ItemsSource = Enumerable.Range(0, 10).Select(i => new MyObject() { ID = i, Items = Enumerable.Range(0, 10).Select(j => new MyObject() { ID = j }) });
            this.RadGridView1.TableDefinition.PreviewDataRecordCreate += this.TableDefinition_PreviewDataRecordCreate;
        }

        /// <summary>
        /// Runs for every record created, including child records; a record with Items is marked
        /// expandable and gets its own child table.
        /// </summary>
        void TableDefinition_PreviewDataRecordCreate(object sender, Telerik.Windows.Data.DataRecordCreateEventArgs e)
        {
            if (((MyObject)e.Data).Items == null)
            {
                return;
            }

            e.IsExpandableRecord = true;

            GridViewTableDefinition childTable = new GridViewTableDefinition();
            // Auto-generation is off, so only the two columns added below appear.
            childTable.AutoGenerateFieldDescriptors = false;

            GridViewDataColumn childColumn = new GridViewDataColumn { DataMemberBinding = new System.Windows.Data.Binding("ID"), Header = "ID", IsFilterable = false, Width = new System.Windows.GridLength(400) };
            childTable.FieldDescriptors.Add(childColumn);

            // The click handler reads the row's object from the button's DataContext.
            ButtonDataColumn editDescrButtonColumn = new ButtonDataColumn
            {
                DataMemberBinding = new System.Windows.Data.Binding("ID"),
                Content = "Edit",
                ButtonClick = EditDescrButton_Click,
                IsFilterable = false,
                Width = new System.Windows.GridLength(55),
                ButtonWidth = 50
            };
            childTable.FieldDescriptors.Add(editDescrButtonColumn);
            // Assumes every record's data is a MyObject.
            childTable.DataSource = ((MyObject)e.Data).Items;
            e.ChildTableDefinitions.Add(childTable);
        }

        public void EditDescrButton_Click(object sender, RoutedEventArgs e)
        {
            // The sender must be the Button and its DataContext the row's MyObject, or the casts
            // throw.
            MessageBox.Show(((MyObject)((Button)sender).DataContext).ID.ToString());
        }
    }

    public class MyObject
    {
        public int ID { get; set; }
        public IEnumerable<MyObject> Items { get; set; }
    }
}
