// Part of the Android stand-in: the device program drives the finger (View.Tap, View.LongPress) as the tests do.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("device")]
