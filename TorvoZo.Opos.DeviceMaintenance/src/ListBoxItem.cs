/*
 * Pairs an integer value with a display name for list controls, which show the name through
 * ToString.
 */
namespace TorvoZo.Opos.DeviceMaintenance
{
    public class ListBoxItem
    {
        public ListBoxItem(int val, string name)
        {
            Value = val;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public int Value { get; set; }
        public string Name { get; set; }
    }
}
