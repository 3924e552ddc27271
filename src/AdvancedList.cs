using System.ComponentModel;

namespace VSTWrapperBuilder
{
    /// <summary>
    /// The plugin list. As the grid's DataSource it shows each item in a row, and the grid's
    /// check-box columns write back into the items.
    /// </summary>
    public class AdvancedList<T> : BindingList<T>
    {
    }
}
