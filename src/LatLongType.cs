/*
 * Parses a coordinate such as "12:30:15N" into whole degrees, minutes and seconds plus a trailing
 * direction letter, turns it into signed decimal degrees, and formats it back as text.
 * StrToLatLongType or StrToLatLong fills the fields that StrDeg and the formatters read.
 */
using System;

namespace DallaRa
{
    public struct LatLongType
    {
        public int Deg;
        public int Min;
        public int Sec;
        public char Direction;

        public void StrToLatLongType(String str)
        {
            try
            {
                // The last character is the direction and the rest is split on colons. Any parse
                // error is swallowed, so fields set before it keep their values.
                Direction = Convert.ToChar(str.Substring(str.Length - 1, 1));
                String[] values = str.Substring(0, str.Length - 1).Split(new char[] { ':' });

                switch (values.Length)
                {
                    case 1:
                        Deg = Convert.ToInt32(values[0]);
                        Min = 0;
                        Sec = 0;
                        break;
                    case 2:
                        Deg = Convert.ToInt32(values[0]);
                        Min = Convert.ToInt32(values[1]);
                        Sec = 0;
                        break;
                    case 3:
                        Deg = Convert.ToInt32(values[0]);
                        Min = Convert.ToInt32(values[1]);
                        Sec = Convert.ToInt32(values[2]);
                        break;
                    // A fourth part is ignored; with five or more parts only Direction changes.
                    case 4:
                        Deg = Convert.ToInt32(values[0]);
                        Min = Convert.ToInt32(values[1]);
                        Sec = Convert.ToInt32(values[2]);
                        break;
                }
            }
            catch (Exception)
            {
            }
        }


        public void StrToLatLong(String str, int len)
        {
            // A len past the string's end throws here, outside the parse's catch.
            StrToLatLongType(str.Substring(0, len));
        }

        public double StrDeg()
        {
            sbyte sign;
            // Any direction other than N or E, including an unset one, is negative: 12:30:15S
            // gives -(12 + 0.5 + 0.0041667) ≈ -12.5042.
            if ((Direction == 'N') || (Direction == 'E'))
                sign = 1;
            else
                sign = -1;
            return sign * (Deg + Min / 60.0 + Sec / 3600.0);
        }


        public String LatLongToStrFull()
        {
            String str = "{0}°{1}'{2}\"{3}";
            return string.Format(str, Deg, Min, Sec, Direction);
        }


        public String LatLongToStrMuhurat()
        {
            // Uses the masculine ordinal indicator where LatLongToStrFull uses the degree sign.
            String str = "{0}\u00ba{1}'{2}\"{3}";
            return string.Format(str, Deg, Min, Sec, Direction);
        }


        public String LatLongToStrShort()
        {
            return string.Format("{0}:{1}:{2}", Deg, Min, Sec);
        }


        public String LatLongToStr1()
        {
            return string.Format("{0}:{1}", Deg, Min);
        }

        public String LatLongToStr2()
        {
            return string.Format("{0}:{1}{2}", Deg, Min, Direction);
        }
    }
}
