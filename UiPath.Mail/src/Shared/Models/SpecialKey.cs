/*
 * Two keyboard enums: the kind of action to perform on a key and a public set of special keys,
 * each labeled with a Description attribute. Key values are not contiguous, and several names
 * share one value, so a value alone cannot tell those names apart.
 */
using System.ComponentModel;

namespace UiPath.Shared.Models
{
    /// <summary>
    /// None is 0, so it is also the value of an unset SpecialKeyActionType field.
    /// </summary>
    internal enum SpecialKeyActionType
    {
        None = 0,
        Press = 1,
        Down = 2,
        Up = 3
    }

    public enum SpecialKey
    {
        [Description("Add")] Add = 85,
        /// <summary>
        /// LAlt repeats Alt's value 120, as LCtrl repeats Ctrl's 118 and LShift repeats Shift's
        /// 116; the names compare equal, and ToString on such a value may return either name, since
        /// .NET does not fix which alias it picks.
        /// </summary>
        [Description("Alt")] Alt = 120,
        [Description("Alt")] LAlt = 120,
        [Description("RAlt")] RAlt = 121,
        [Description("Back")] Back = 2,
        /// <summary>
        /// Break and Pause share the value 7 but carry different Description labels, so a label
        /// looked up from the value's name can come out as either "Break" or "Pause".
        /// </summary>
        [Description("Break")] Break = 7,
        [Description("Caps")] Caps = 8,
        [Description("Comma")] Comma = 142,
        [Description("Ctrl")] Ctrl = 118,
        [Description("Ctrl")] LCtrl = 118,
        [Description("RCtrl")] RCtrl = 119,
        [Description("Decimal")] Decimal = 88,
        [Description("Del")] Del = 32, // 0x00000020
        [Description("Div")] Div = 89,
        [Description("Down")] Down = 26,
        [Description("End")] End = 21,
        [Description("Enter")] Enter = 6,
        /// <summary>
        /// NumEnter equals Enter, so the numeric-pad Enter cannot be distinguished from the main
        /// Enter by value.
        /// </summary>
        [Description("Enter")] NumEnter = 6,
        [Description("Esc")] Esc = 13,
        [Description("F1")] F1 = 90,
        [Description("F2")] F2 = 91,
        [Description("F3")] F3 = 92,
        [Description("F4")] F4 = 93,
        [Description("F5")] F5 = 94,
        [Description("F6")] F6 = 95,
        [Description("F7")] F7 = 96,
        [Description("F8")] F8 = 97,
        [Description("F9")] F9 = 98,
        [Description("F10")] F10 = 99,
        [Description("F11")] F11 = 100,
        [Description("F12")] F12 = 101,
        [Description("Home")] Home = 22,
        [Description("Ins")] Ins = 31,
        [Description("Left")] Left = 23,
        [Description("Minus")] Minus = 143,
        [Description("Mul")] Mul = 84,
        [Description("Num")] Num = 114,
        [Description("Num0")] Num0 = 74,
        [Description("Num1")] Num1 = 75,
        [Description("Num2")] Num2 = 76,
        [Description("Num3")] Num3 = 77,
        [Description("Num4")] Num4 = 78,
        [Description("Num5")] Num5 = 79,
        [Description("Num6")] Num6 = 80,
        [Description("Num7")] Num7 = 81,
        [Description("Num8")] Num8 = 82,
        [Description("Num9")] Num9 = 83,
        [Description("Oem1")] Oem1 = 140,
        [Description("Oem2")] Oem2 = 145,
        [Description("Oem3")] Oem3 = 146,
        [Description("Oem4")] Oem4 = 149,
        [Description("Oem5")] Oem5 = 150,
        [Description("Oem6")] Oem6 = 151,
        [Description("Oem7")] Oem7 = 152,
        [Description("Oem8")] Oem8 = 153,
        [Description("Pause")] Pause = 7,
        [Description("PgUp")] PgUp = 19,
        [Description("PgDn")] PgDn = 20,
        [Description("Right")] Right = 25,
        [Description("Scroll")] Scroll = 115,
        [Description("Shift")] Shift = 116,
        [Description("Shift")] LShift = 116,
        [Description("RShift")] RShift = 117,
        [Description("Sleep")] Sleep = 73,
        [Description("Sub")] Sub = 87,
        [Description("Tab")] Tab = 3,
        [Description("Up")] Up = 24,
        [Description("LWin")] LWin = 70,
        [Description("RWin")] RWin = 71,
    }
}
