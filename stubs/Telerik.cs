// Small working replacement for the Telerik RadGridView: rows are made when they are read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }

        public GridViewTableDefinition TableDefinition { get; } = new GridViewTableDefinition();

        public List<GridViewRow> Rows
        {
            get { return this.TableDefinition.Rows(this.ItemsSource, this.TableDefinition); }
        }

        public List<GridViewRow> Expand(GridViewRow row)
        {
            return row.Record.ChildTableDefinitions.SelectMany(table => table.Rows(table.DataSource, this.TableDefinition)).ToList();
        }
    }

    public class GridViewTableDefinition
    {
        public bool AutoGenerateFieldDescriptors { get; set; } = true;

        public List<GridViewDataColumn> FieldDescriptors { get; } = new List<GridViewDataColumn>();

        public IEnumerable DataSource { get; set; }

        public event EventHandler<DataRecordCreateEventArgs> PreviewDataRecordCreate;

        // The top definition announces every record, at every level.
        internal List<GridViewRow> Rows(IEnumerable items, GridViewTableDefinition top)
        {
            List<GridViewDataColumn> copies = this.FieldDescriptors.Select(column =>
            {
                GridViewDataColumn copy = (GridViewDataColumn)Activator.CreateInstance(column.GetType());
                copy.CopyPropertiesFrom(column);
                return copy;
            }).ToList();
            List<GridViewRow> rows = new List<GridViewRow>();
            foreach (object item in items)
            {
                GridViewRow row = new GridViewRow { Record = new DataRecordCreateEventArgs { Data = item } };
                top.PreviewDataRecordCreate?.Invoke(top, row.Record);
                IEnumerable<GridViewDataColumn> columns = this.AutoGenerateFieldDescriptors ? item.GetType().GetProperties().Select(property => new GridViewDataColumn { DataMemberBinding = new Binding(property.Name) }) : copies;
                foreach (GridViewDataColumn column in columns)
                {
                    FrameworkElement cell = column.CreateCellElement(new GridViewCell(), item);
                    cell.DataContext = item;
                    row.Cells.Add(cell);
                }
                rows.Add(row);
            }
            return rows;
        }
    }

    public class GridViewColumn
    {
        public object Header { get; set; }

        public bool IsFilterable { get; set; }

        public GridLength Width { get; set; }

        public virtual void CopyPropertiesFrom(GridViewColumn source)
        {
            this.Header = source.Header;
            this.IsFilterable = source.IsFilterable;
            this.Width = source.Width;
        }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public Binding DataMemberBinding { get; set; }

        public override void CopyPropertiesFrom(GridViewColumn source)
        {
            base.CopyPropertiesFrom(source);
            this.DataMemberBinding = ((GridViewDataColumn)source).DataMemberBinding;
        }

        public virtual FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // The binding path is looked up as a single property name by reflection, so a dotted
            // path finds no property here, unlike a Silverlight binding, which walks each step of
            // the path.
            return new TextBlock { Text = dataItem.GetType().GetProperty(this.DataMemberBinding.Path).GetValue(dataItem)?.ToString() };
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCell
    {
    }

    public class GridViewRow
    {
        public DataRecordCreateEventArgs Record { get; set; }

        public List<FrameworkElement> Cells { get; } = new List<FrameworkElement>();
    }
}

namespace Telerik.Windows.Data
{
    public class DataRecordCreateEventArgs : EventArgs
    {
        public object Data { get; set; }

        public bool IsExpandableRecord { get; set; }

        public List<GridViewTableDefinition> ChildTableDefinitions { get; } = new List<GridViewTableDefinition>();
    }
}
