/*
 * Base for line parsers: InterpretData matches one text line against regex patterns and, for each
 * match, calls the subclass's ParseRegexData and then raises DataInterpreted. Subclasses set
 * RegexPattern; lines shaped as a number, whitespace and eight word characters take a fixed
 * pattern instead.
 */
namespace ZaltaRex.Devices
{
    using System;
    using System.Text.RegularExpressions;

    public abstract class DataLogData
    {
        public event EventHandler DataInterpreted;

        protected string[] RegexPattern { get; set; }
 
        protected string[] RegexPattern1 { get; set; }

        public virtual void InterpretData(string data)
        {
            this.RegexPattern1 = new string[] { @"^(\d+)\s+(\w{2})(\w{2})(\w{2})(\w{2})$" };
            // Example: "12 00A185FF" matches, as digits, a space, then four two-character groups.
            Match regexMatch = Regex.Match(data, @"^(\d+)\s+(\w{2})(\w{2})(\w{2})(\w{2})$");

            if (regexMatch.Success) 
            {
                // RegexPattern1 holds only this same pattern, so such a line is parsed once with
                // it and RegexPattern is not consulted.
                foreach (string pattern in this.RegexPattern1)
                {
                    // An exception from matching or parsing skips the event for that pattern and
                    // moves on to the next one.
                    try
                    {
                        Match match = Regex.Match(data, pattern);
                        if (match.Success)
                        {
                            this.ParseRegexData(match);
                            this.OnDataInterpreted(new EventArgs());
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // RegexPattern must already be set by the subclass; when several of its patterns
                // match, each raises its own event.
                foreach (string pattern in this.RegexPattern)
                {
                    try
                    {
                        Match match = Regex.Match(data, pattern);
                        if (match.Success)
                        {
                            this.ParseRegexData(match);
                            this.OnDataInterpreted(new EventArgs());
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        protected abstract void ParseRegexData(Match match);

        protected virtual void OnDataInterpreted(EventArgs e)
        {
            EventHandler handler = this.DataInterpreted;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
