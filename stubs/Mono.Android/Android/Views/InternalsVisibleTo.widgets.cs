// Part of the Android stand-in: the tests drive the device's finger (View.Tap) and read the screen dump.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("lorvetia.tests")]
