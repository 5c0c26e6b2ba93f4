/*
 * Holds a name and byte pair for each 7-bit ASCII code, and its static constructor builds a shared
 * list of all 128 of them in code order. Codes 0x00 to 0x20 and 0x7F get mnemonic names, and each
 * printable code from 0x21 to 0x7E is named by its own character.
 */
using System;
using System.Collections;

namespace ComPort
{
    public class KeyCode
    {
        private string str_Name;
        private byte byte_Value;

        public string Name
        {
            get { return str_Name; }
        }

        public byte Value
        {
            get { return byte_Value; }
        }

        public override string ToString()
        {
            // X2 gives two uppercase hex digits, so the entry for 0x0A prints as "LF=0x0A" and the
            // entry for 0x41 prints as "A=0x41".
            return (Name + "=0x" + Value.ToString("X2"));
        }

        public KeyCode(string str_Name, byte byte_Value)
        {
            this.str_Name = str_Name;
            this.byte_Value = byte_Value;
        }

        /// <summary>
        /// Runs once before the type is first used. The list must exist before the first Add,
        /// because every Add goes through the AllKeys getter that returns it.
        /// </summary>
        static KeyCode()
        {
            arrayList_AllKeys = new System.Collections.ArrayList();
            AllKeys.Add(new KeyCode("NULL", 0x00));
            AllKeys.Add(new KeyCode("SOH", 0x01));
            AllKeys.Add(new KeyCode("STX", 0x02));
            AllKeys.Add(new KeyCode("ETX", 0x03));
            AllKeys.Add(new KeyCode("EOT", 0x04));
            AllKeys.Add(new KeyCode("ENQ", 0x05));
            AllKeys.Add(new KeyCode("ACK", 0x06));
            AllKeys.Add(new KeyCode("BELL", 0x07));
            AllKeys.Add(new KeyCode("BS", 0x08));
            AllKeys.Add(new KeyCode("HT", 0x09));
            AllKeys.Add(new KeyCode("LF", 0x0A));
            AllKeys.Add(new KeyCode("VT", 0x0B));
            AllKeys.Add(new KeyCode("FF", 0x0C));
            AllKeys.Add(new KeyCode("CR", 0x0D));
            AllKeys.Add(new KeyCode("SO", 0x0E));
            AllKeys.Add(new KeyCode("SI", 0x0F));
            AllKeys.Add(new KeyCode("DLE", 0x10));
            AllKeys.Add(new KeyCode("DC1", 0x11));
            AllKeys.Add(new KeyCode("DC2", 0x12));
            AllKeys.Add(new KeyCode("DC3", 0x13));
            AllKeys.Add(new KeyCode("DC4", 0x14));
            AllKeys.Add(new KeyCode("NAK", 0x15));
            AllKeys.Add(new KeyCode("SYN", 0x16));
            AllKeys.Add(new KeyCode("ETB", 0x17));
            AllKeys.Add(new KeyCode("CAN", 0x18));
            AllKeys.Add(new KeyCode("EM", 0x19));
            AllKeys.Add(new KeyCode("SUB", 0x1A));
            AllKeys.Add(new KeyCode("ESC", 0x1B));
            AllKeys.Add(new KeyCode("FS", 0x1C));
            AllKeys.Add(new KeyCode("GS", 0x1D));
            AllKeys.Add(new KeyCode("RS", 0x1E));
            AllKeys.Add(new KeyCode("US", 0x1F));
            AllKeys.Add(new KeyCode("SP", 0x20));
            // The loop ends below 0x7F, so the byte counter never overflows. Each printable code
            // gets its own character as its name, so 0x41 becomes "A".
            for (byte byte_Code = 0x21; byte_Code < 0x7F; byte_Code++)
            {
                AllKeys.Add(new KeyCode(Convert.ToString(Convert.ToChar(byte_Code)), byte_Code));
            }
            AllKeys.Add(new KeyCode("DEL", 0x7F));
        }

        /// <summary>
        /// Each entry sits at the index equal to its code, so AllKeys[n] describes byte n. The same
        /// list object is returned every time, so any change a caller makes is seen by every other
        /// user.
        /// </summary>
        public static System.Collections.ArrayList AllKeys
        {
            get { return arrayList_AllKeys; }
        }
        static private System.Collections.ArrayList arrayList_AllKeys;
    }
}
