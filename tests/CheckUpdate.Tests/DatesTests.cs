/*
 * Tests cls_Dates' helpers for "YYYYMMDD" strings: mask formatting, converting day-month-year text
 * back, month length, French month and day names, weekday index and age. xUnit creates a fresh
 * instance for each test and disposes it afterwards. The constructor and Dispose set the thread
 * culture to fr-FR and back, so the expected names and abbreviations are the French ones.
 */
using System;
using System.Globalization;
using System.Threading;
using Telmetec.Dates;
using Xunit;

namespace CheckUpdate.Tests
{
    /// <summary>Each test runs under fr-FR, the culture of the program's users.</summary>
    public class DatesTests : IDisposable
    {
        /// <summary>
        /// This is read before the constructor body replaces the culture, so Dispose can restore
        /// the runner's own culture.
        /// </summary>
        private readonly CultureInfo ciOld = Thread.CurrentThread.CurrentCulture;

        public DatesTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = ciOld;
        }

        /// <summary>
        /// Every case formats 15 December 2024, which is a Sunday. Masks are read in either case,
        /// as "mmmm yyyy" shows. "MMM" gives the abbreviation except after a "DDDD" day name, where
        /// the month is spelled in full. An unknown mask gives "".
        /// </summary>
        [Theory]
        [InlineData("DD", "15")]
        [InlineData("MM", "12")]
        [InlineData("DDMM", "1512")]
        [InlineData("MMDD", "1215")]
        [InlineData("MMM", "déc.")]
        [InlineData("YYYY", "2024")]
        [InlineData("MM-YYYY", "12-2024")]
        [InlineData("MMM-YYYY", "déc.-2024")]
        [InlineData("mmmm yyyy", "décembre 2024")]
        [InlineData("DD-MM-YYYY", "15-12-2024")]
        [InlineData("DD-MMM-YYYY", "15-déc.-2024")]
        [InlineData("DDDD DD MMM", "dimanche 15 décembre")]
        [InlineData("DDDD DD MMM YYYY", "dimanche 15 décembre 2024")]
        [InlineData("YYYYMM", "202412")]
        [InlineData("YYYY-MM", "2024-12")]
        [InlineData("YYYY-MM-DD", "2024-12-15")]
        [InlineData("XX", "")]
        public void Format_Date2String_masks_under_fr_FR(string sMask, string sExpected)
        {
            Assert.Equal(sExpected, cls_Dates.Format_Date2String("20241215", sMask));
        }

        [Fact]
        public void Format_Date2String_capitalises_on_request_and_marks_a_bad_date()
        {
            Assert.Equal("Décembre 2024", cls_Dates.Format_Date2String("20241215", "MMMM YYYY", true));
            // A four-digit date has no day, so the day part becomes "***" while the year is still
            // written; an empty date gives "".
            Assert.Equal("*** 2024", cls_Dates.Format_Date2String("2024", "DD"));
            Assert.Equal("", cls_Dates.Format_Date2String("", "DD"));
        }

        [Fact]
        public void Format_String2YYYYMMDD_reverses_the_parts()
        {
            // "10-12-2017" is read as day 10, month 12, year 2017 and rebuilt as "2017", "12",
            // "10"; the separator defaults to '-'.
            Assert.Equal("20171210", cls_Dates.Format_String2YYYYMMDD("10-12-2017"));
            Assert.Equal("20171210", cls_Dates.Format_String2YYYYMMDD("10/12/2017", '/'));
            Assert.Equal("", cls_Dates.Format_String2YYYYMMDD(""));
        }

        [Fact]
        public void Date_Get_Last_Day_Of_Month_follows_month_length_and_leap_years()
        {
            Assert.Equal("31", cls_Dates.Date_Get_Last_Day_Of_Month("20230115"));
            Assert.Equal("30", cls_Dates.Date_Get_Last_Day_Of_Month("20230415"));
            Assert.Equal("29", cls_Dates.Date_Get_Last_Day_Of_Month("20240201"));
            // 1900 is divisible by 100 but not by 400, so it is not a leap year; 2000 is divisible
            // by 400, so it is. Month 13 gives "".
            Assert.Equal("28", cls_Dates.Date_Get_Last_Day_Of_Month("19000201"));
            Assert.Equal("29", cls_Dates.Date_Get_Last_Day_Of_Month("20000201"));
            Assert.Equal("", cls_Dates.Date_Get_Last_Day_Of_Month("20231301"));
        }

        [Fact]
        public void Names_and_index_of_months_and_days()
        {
            Assert.Equal("août", cls_Dates.Nom_du_Mois(8));
            Assert.Equal("Février", cls_Dates.Nom_du_Mois(2, true));
            Assert.Equal("", cls_Dates.Nom_du_Mois(13));
            Assert.Equal("dimanche", cls_Dates.Nom_du_Jour(DayOfWeek.Sunday));
            Assert.Equal("Lundi", cls_Dates.Nom_du_Jour(DayOfWeek.Monday, true));
            // Weeks start on Monday here: Monday is 1 and Sunday is 7, whereas DayOfWeek puts
            // Sunday at 0.
            Assert.Equal(1, cls_Dates.Indice_du_Jour(DayOfWeek.Monday));
            Assert.Equal(7, cls_Dates.Indice_du_Jour(DayOfWeek.Sunday));
        }

        [Fact]
        public void Get_Age_counts_whole_years_on_each_side_of_the_birthday()
        {
            // A birthday exactly 24 years ago counts as 24. A date one day later has not reached
            // its birthday this year, so it counts as 23.
            DateTime dBirthday = DateTime.Today.AddYears(-24);
            Assert.Equal(24, cls_Dates.Get_Age(dBirthday));
            Assert.Equal(23, cls_Dates.Get_Age(dBirthday.AddDays(1)));
        }
    }
}
