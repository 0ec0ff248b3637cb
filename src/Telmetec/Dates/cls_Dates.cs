/*
 * Static date helpers, most of them working on strings in a compact form with a four-digit year
 * followed by a two-digit month and day. Format_Date2String cuts such strings by fixed positions
 * or builds month and day names through culture-dependent parsing, and Date_Get_Last_Day_Of_Month
 * builds on it together with Bissextil. Other helpers give French month and day names, a
 * Monday-first day number, a reordering of separated date text and an age in whole years.
 */
using System;

namespace Telmetec.Dates
{
    /// <summary>
    /// Information des classes :
    /// 
    /// Pour Import :
    /// using Telmetec.Dates
    /// 
    /// Pour Usages :
    /// bool bissextile = cls_Dates.Bissextil(2016);
    /// </summary>
    /// <remarks></remarks>

    public class cls_Dates
    {
        /// <summary>
        /// Gregorian rule: divisible by 4 and either not divisible by 100 or divisible by 400.
        /// Examples: 1996 and 2000 are leap years, 1900 is not.
        /// </summary>
        public static bool Bissextil(int This_Year) // Return TRUE si Bissextil 
                                                    // check if a year is a leap year
        {
            return This_Year % 4 == 0 & (This_Year % 100 != 0 | This_Year % 400 == 0);
        }

        /// <summary>
        /// Returns the lower-case French name for months 1 to 12; any other number matches no case
        /// and leaves sD empty. UpLetter upper-cases only the first character, so 8 gives "Août".
        /// </summary>
        public static string Nom_du_Mois(int this_Month, bool UpLetter = false)
        {
            string sD = "";
            switch (this_Month)
            {
                case 1:
                    {
                        sD = "janvier";
                        break;
                    }

                case 2:
                    {
                        sD = "février";
                        break;
                    }

                case 3:
                    {
                        sD = "mars";
                        break;
                    }

                case 4:
                    {
                        sD = "avril";
                        break;
                    }

                case 5:
                    {
                        sD = "mai";
                        break;
                    }

                case 6:
                    {
                        sD = "juin";
                        break;
                    }

                case 7:
                    {
                        sD = "juillet";
                        break;
                    }

                case 8:
                    {
                        sD = "août";
                        break;
                    }

                case 9:
                    {
                        sD = "septembre";
                        break;
                    }

                case 10:
                    {
                        sD = "octobre";
                        break;
                    }

                case 11:
                    {
                        sD = "novembre";
                        break;
                    }

                case 12:
                    {
                        sD = "décembre";
                        break;
                    }
            }

            if (UpLetter)
            {
                sD = sD.Substring(0, 1).ToUpper() + sD.Substring(1);
            }

            return sD;
        }

        /// <summary>
        /// Same pattern as Nom_du_Mois; every DayOfWeek member has a case, Sunday included.
        /// </summary>
        public static string Nom_du_Jour(DayOfWeek this_Day, bool UpLetter = false)
        {
            string sJ = "";
            switch (this_Day)
            {
                case DayOfWeek.Monday:
                    {
                        sJ = "lundi";
                        break;
                    }

                case DayOfWeek.Tuesday:
                    {
                        sJ = "mardi";
                        break;
                    }

                case DayOfWeek.Wednesday:
                    {
                        sJ = "mercredi";
                        break;
                    }

                case DayOfWeek.Thursday:
                    {
                        sJ = "jeudi";
                        break;
                    }

                case DayOfWeek.Friday:
                    {
                        sJ = "vendredi";
                        break;
                    }

                case DayOfWeek.Saturday:
                    {
                        sJ = "samedi";
                        break;
                    }

                case DayOfWeek.Sunday:
                    {
                        sJ = "dimanche";
                        break;
                    }
            }

            if (UpLetter)
            {
                sJ = sJ.Substring(0, 1).ToUpper() + sJ.Substring(1);
            }

            return sJ;
        }

        /// <summary>
        /// Numbers the week from Monday = 1 to Sunday = 7, unlike DayOfWeek, where Sunday is 0; a
        /// value outside the enumeration returns -1.
        /// </summary>
        public static int Indice_du_Jour(DayOfWeek this_Day)
        {
            switch (this_Day)
            {
                case DayOfWeek.Monday:
                    {
                        return 1;
                    }

                case DayOfWeek.Tuesday:
                    {
                        return 2;
                    }

                case DayOfWeek.Wednesday:
                    {
                        return 3;
                    }

                case DayOfWeek.Thursday:
                    {
                        return 4;
                    }

                case DayOfWeek.Friday:
                    {
                        return 5;
                    }

                case DayOfWeek.Saturday:
                    {
                        return 6;
                    }

                case DayOfWeek.Sunday:
                    {
                        return 7;
                    }

                default:
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// Returns the last day of the input's month as two characters. February uses the first
        /// four characters as the year, so a year part of 2000 gives "29" and 1900 gives "28". A
        /// month part outside 01 to 12 matches no case and returns an empty string.
        /// </summary>
        public static string Date_Get_Last_Day_Of_Month(string This_Date)
        {
            string DD = "";
            switch (Format_Date2String(This_Date, "MM"))
            {
                case "01":
                case "03":
                case "05":
                case "07":
                case "08":
                case "10":
                case "12":
                    {
                        DD = "31";
                        break;
                    }

                case "04":
                case "06":
                case "09":
                case "11":
                    {
                        DD = "30";
                        break;
                    }

                case "02":
                    {
                        if (Bissextil(Convert.ToInt16(Format_Date2String(This_Date, "YYYY"))))
                        {
                            DD = "29";
                        }
                        else
                        {
                            DD = "28";
                        }

                        break;
                    }
            }

            return DD;
        }

        /// <summary>
        /// Takes parts of This_Date by fixed position: characters 0 to 3 are the year, 4 and 5 the
        /// month, 6 and 7 the day. Empty input returns an empty string without checking the mask,
        /// and the mask is matched without regard to case. Any exception, such as input too short
        /// for Substring, makes the result "*** " followed by the input. A mask with no case leaves
        /// sDate empty.
        /// </summary>
        public static string Format_Date2String(string This_Date, string This_Mask, bool UpLetter1 = false)
        {
            string sDate = "";
            DateTime NewDate = DateTime.Now;

            try
            {
                if (string.IsNullOrEmpty(This_Date))
                {
                    sDate = "";
                }
                else
                {
                    string sMask = This_Mask.ToUpper();
                    switch (sMask)
                    {
                        case "DD":
                            {
                                sDate = This_Date.Substring(6, 2);
                                break;
                            }

                        case "MM":
                            {
                                sDate = This_Date.Substring(4, 2);
                                break;
                            }

                        case "DDMM":
                            {
                                // Example: "DDMM" puts characters 6 and 7 before characters 4 and
                                // 5, so a month part 03 and day part 15 give "1503".
                                sDate = This_Date.Substring(6, 2) + This_Date.Substring(4, 2);
                                break;
                            }

                        case "MMDD":
                            {
                                sDate = This_Date.Substring(4, 2) + This_Date.Substring(6, 2);
                                break;
                            }

                        case "MMM":
                            {
                                // A month name needs a DateTime, so day 28 of that month in the
                                // current year is parsed; day 28 exists in every month and only
                                // the month of the parsed value is used. Convert.ToDateTime reads
                                // the string with the current culture, which must accept
                                // day-month-year order, and "MMM" then gives the abbreviated name
                                // in that culture.
                                sDate = "28-" + This_Date.Substring(4, 2) + "-" + DateTime.Now.Year.ToString("0000");
                                NewDate = Convert.ToDateTime(sDate);
                                sDate = NewDate.ToString("MMM");
                                break;
                            }

                        case "YYYY":
                            {
                                sDate = This_Date.Substring(0, 4);
                                break;
                            }

                        case "MM-YYYY":
                            {
                                sDate = This_Date.Substring(4, 2) + "-" + This_Date.Substring(0, 4);
                                break;
                            }

                        case "MMM-YYYY":
                            {
                                // The name comes from the parsed value, but the year shown is the
                                // input's own year part, not the current year used for parsing.
                                sDate = "28-" + This_Date.Substring(4, 2) + "-" + DateTime.Now.Year.ToString("0000");
                                NewDate = Convert.ToDateTime(sDate);
                                sDate = NewDate.ToString("MMM") + "-" + This_Date.Substring(0, 4);
                                break;
                            }

                        case "MMMM YYYY":
                            {
                                sDate = "28-" + This_Date.Substring(4, 2) + "-" + DateTime.Now.Year.ToString("0000");
                                NewDate = Convert.ToDateTime(sDate);
                                sDate = NewDate.ToString("MMMM") + " " + This_Date.Substring(0, 4);
                                break;
                            }

                        case "DD-MM-YYYY":
                            {
                                sDate = This_Date.Substring(6, 2) + "-" + This_Date.Substring(4, 2) + "-" + This_Date.Substring(0, 4);
                                break;
                            }

                        case "DD-MMM-YYYY":
                            {
                                sDate = "28-" + This_Date.Substring(4, 2) + "-" + DateTime.Now.Year.ToString("0000");
                                NewDate = Convert.ToDateTime(sDate);
                                sDate = This_Date.Substring(6, 2) + "-" + NewDate.ToString("MMM") + "-" + This_Date.Substring(0, 4);
                                break;
                            }

                        case "DDDD DD MMM":
                            {
                                sDate = "28-" + This_Date.Substring(4, 2) + "-" + DateTime.Now.Year.ToString("0000");
                                NewDate = Convert.ToDateTime(sDate);
                                // The real date is rebuilt with the abbreviated month name and
                                // parsed again, so that the long date text below carries the
                                // correct day of the week.
                                sDate = This_Date.Substring(6, 2) + "-" + NewDate.ToString("MMM") + "-" + This_Date.Substring(0, 4);
                                NewDate = Convert.ToDateTime(sDate);
                                sDate = NewDate.ToLongDateString();
                                // Drops the last five characters, which removes a trailing space
                                // and four-digit year when the culture's long date format ends
                                // with them.
                                sDate = sDate.Substring(0, sDate.Length - 5);
                                break;
                            }

                        case "DDDD DD MMM YYYY":
                            {
                                sDate = "28-" + This_Date.Substring(4, 2) + "-" + DateTime.Now.Year.ToString("0000");
                                NewDate = Convert.ToDateTime(sDate);
                                sDate = This_Date.Substring(6, 2) + "-" + NewDate.ToString("MMM") + "-" + This_Date.Substring(0, 4);
                                NewDate = Convert.ToDateTime(sDate);
                                sDate = NewDate.ToLongDateString();
                                break;
                            }

                        case "YYYYMM":
                            {
                                sDate = This_Date.Substring(0, 4) + This_Date.Substring(4, 2);
                                break;
                            }

                        case "YYYY-MM":
                            {
                                sDate = This_Date.Substring(0, 4) + "-" + This_Date.Substring(4, 2);
                                break;
                            }

                        case "YYYY-MM-DD":
                            {
                                sDate = This_Date.Substring(0, 4) + "-" + This_Date.Substring(4, 2) + "-" + This_Date.Substring(6, 2);
                                break;
                            }
                    }

                    // Upper-cases only the first character of the result, for example a month name
                    // that the culture writes in lower case.
                    if (UpLetter1)
                    {
                        sDate = sDate.Substring(0, 1).ToUpper() + sDate.Substring(1);
                    }
                }
            }
            catch (Exception)
            {
                sDate = "*** " + This_Date;
            }

            return sDate;
        }

        /// <summary>
        /// Splits on the separator, dropping empty pieces, and joins the first three pieces in
        /// reverse order, so "A-B-C" gives "CBA"; pieces after the third are ignored. Input with
        /// fewer than three pieces throws an IndexOutOfRangeException that is not caught here.
        /// </summary>
        public static string Format_String2YYYYMMDD(string This_MM_DD_YYYY, char this_Separ = '-')
        {
            // De : 10-10-2017
            // A :  20171010
            string sDate = "";
            if (string.IsNullOrEmpty(This_MM_DD_YYYY))
            {
                sDate = "";
            }
            else
            {
                string[] pDate = This_MM_DD_YYYY.Split(new char[] { this_Separ }, System.StringSplitOptions.RemoveEmptyEntries);
                sDate = pDate[2] + pDate[1] + pDate[0];
            }

            return sDate;
        }

        /// <summary>
        /// Subtracts the birth year from the current year, then removes one year if this year's
        /// birthday has not come yet: an earlier current month, or the same month with an earlier
        /// current day. Example: for a birth on day 20 of month 5, the result is the plain
        /// difference minus one on day 19 of month 5, and the plain difference from day 20 on.
        /// </summary>
        public static int Get_Age(System.DateTime this_Date)
        {
            System.DateTime NewDate = DateTime.Now;
            int Age = NewDate.Year - this_Date.Year;

            // Ajuster
            int DateMonth = this_Date.Month;
            int NewMonth = NewDate.Month;
            if (NewMonth < DateMonth)
            {
                Age -= 1;
            }
            else if (NewMonth == DateMonth)
            {
                // The month variables are reused to hold the days for the same-month comparison.
                DateMonth = this_Date.Day;
                NewMonth = NewDate.Day;
                if (NewMonth < DateMonth)
                {
                    Age -= 1;
                }
            }

            return Age;
        }
    }
}
