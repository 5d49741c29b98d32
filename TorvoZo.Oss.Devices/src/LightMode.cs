/*
 * Light output modes; Off is 0 and the others count up from 1.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  [Serializable]
  public enum LightMode
  {
    Off = 0,
    Continous,
    Blink,
    BlinkAlternate,
    BlinkSynchronous
  }
}
