/*
 * Pairs an integer value with a display name, which ToString returns as the item's text.
 */
using System;

namespace TorvoZo.Oss.Devices.Gui {
  public class ListBoxItem {
    public int val;
    public string name;

    public ListBoxItem(int val, String name) {
      this.val = val;
      this.name = name;
    }
    override public String ToString() {
      return name;
    }
  }
}
