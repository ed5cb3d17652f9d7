/*
 * Tests the text and date formatting extension methods under fixed cultures. Field initialisers
 * capture the thread's culture and UI culture before the constructor switches both to en-US. xUnit
 * creates a new instance for each test and calls Dispose afterwards, so the cultures are put back
 * after every test, including tests that switch to sv-SE part way through.
 */
using System;
using System.Globalization;
using System.Threading;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class FormattingTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, before UseCulture changes the thread's cultures, so
        /// Dispose can restore the original values.
        /// </summary>
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _uiCulture = Thread.CurrentThread.CurrentUICulture;

        public FormattingTests()
        {
            TestHost.Initialize();
            UseCulture("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
        }

        private static void UseCulture(string name)
        {
            // Sets the formatting culture and the UI culture together, so date formats and
            // language-dependent texts follow the same language.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
        }

        [Theory]
        [InlineData("en-US")]
        [InlineData("sv-SE")]
        public void EventFormDateAndTimeRoundTrip(string culture)
        {
            UseCulture(culture);
            var start = new DateTime(2012, 3, 5, 14, 30, 0);

            // The dotted pattern and the hours-and-minutes pattern give "2012.03.05 14:30" in both
            // cultures, and DateTime.Parse in the current culture must read it back to the same
            // value.
            string text = start.ToFormatted(DateFormat.YearMonthDayDotted) + " " + start.ToFormatted(DateFormat.HoursAndMinutes);

            Assert.Equal("2012.03.05 14:30", text);
            Assert.Equal(start, DateTime.Parse(text));
        }

        [Fact]
        public void DateAgoUsesTheTranslatedTexts()
        {
            // The extra minute keeps the value clear of the exact three-day boundary while the
            // test runs.
            Assert.Equal("3 days ago", DateTime.Now.AddDays(-3).AddMinutes(-1).ToFormatted());
            Assert.Equal("Just now", DateTime.Now.AddMinutes(-5).ToFormatted());
            Assert.Equal("More than one month ago", DateTime.Now.AddDays(-40).ToFormatted());
        }

        [Fact]
        public void PlainTextIsEncodedBrokenAndCut()
        {
            // The text is HTML-encoded and the newline becomes "<br />".
            Assert.Equal("a &lt;b&gt;<br />c", "a <b>\nc".ToFormatted());
            // With a limit of 8, "one two three" is cut to "one two" and an ellipsis is added.
            Assert.Equal("one two…", "one two three".ToFormatted(8));
            Assert.Equal(string.Empty, ((string)null).ToFormatted());
            // A 60-character word with no breaks gets "<wbr />" break points by default; passing
            // false turns this off.
            Assert.Contains("<wbr />", new string('x', 60).ToFormatted());
            Assert.DoesNotContain("<wbr />", new string('x', 60).ToFormatted(false));
        }

        [Fact]
        public void HtmlKeepsOnlySafeTagsAndLinks()
        {
            string html = "<p onclick=\"x()\">Hi <b>there</b><script>alert(1)</script><a href=\"javascript:x()\">a</a> <a href=\"http://intranet/\">b</a><div>c</div>";

            // The onclick attribute, the script element and the javascript: href are dropped, the
            // div is removed but its text is kept, and the http link is kept.
            Assert.Equal("<p>Hi <b>there</b><a>a</a> <a href=\"http://intranet/\">b</a>c</p>", html.ToFormattedHtml());
            // Passing true adds target="_blank" to links.
            Assert.Contains("target=\"_blank\"", "<a href=\"/x\">x</a>".ToFormattedHtml(true));
            Assert.Equal("Hi<br />there", "Hi\nthere".ToFormattedHtml());
        }

        [Fact]
        public void PossessiveCaseFollowsTheLanguage()
        {
            Assert.Equal("Anna's", "Anna".GetPossessiveCase());
            // In English a name ending in "s" takes only an apostrophe.
            Assert.Equal("James'", FormattingUtilities.GetPossessiveCase("James"));
            UseCulture("sv-SE");
            // In Swedish an "s" is added with no apostrophe, and a name that already ends in "s"
            // is left unchanged.
            Assert.Equal("Annas", "Anna".GetPossessiveCase());
            Assert.Equal("Hans", "Hans".GetPossessiveCase());
        }
    }
}
