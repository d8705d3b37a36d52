// Stand-in for System.Management: a small WQL parser and evaluator,
//   SELECT * | prop, ... FROM class [WITHIN seconds] [WHERE condition]
// with conditions of =, <>, !=, <, <=, >, >=, LIKE, ISA, IS [NOT] NULL, AND, OR, NOT and brackets;
// a dotted name (TargetInstance.Name) reads a property of an embedded object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    internal static class Wql
    {
        public sealed class Query
        {
            public List<string> Properties;   // null for *
            public string ClassName;
            public TimeSpan Within;
            public Condition Where;
        }

        public abstract class Condition
        {
            public abstract bool Eval(ManagementBaseObject o);
        }

        /// <summary>Runs a data query in a namespace.</summary>
        public static List<ManagementBaseObject> Select(string ns, string text)
        {
            Query q = Parse(text);
            List<ManagementBaseObject> source = string.Equals(q.ClassName, "meta_class", StringComparison.OrdinalIgnoreCase)
                ? Repository.Classes(ns)
                : Repository.Instances(ns, q.ClassName);
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            foreach (ManagementBaseObject o in source)
            {
                if (q.Where != null && !q.Where.Eval(o))
                    continue;
                result.Add(q.Properties == null ? o : Project(o, q.Properties));
            }
            return result;
        }

        private static ManagementBaseObject Project(ManagementBaseObject o, List<string> names)
        {
            ManagementObject p = new ManagementObject();
            p.namespacePath = o.namespacePath;
            p.className = o.className;
            p.systemProperties.AddRange(o.systemProperties);
            foreach (string name in names)
            {
                PropertyData d;
                try
                {
                    d = o.Find(name);
                }
                catch (ManagementException)
                {
                    throw new ManagementException("Invalid query ");
                }
                if (!name.StartsWith("__", StringComparison.Ordinal))
                    p.properties.Add(d);
            }
            return p;
        }

        // ---- Parser ----

        private sealed class Lexer
        {
            private readonly string text;
            private int pos;
            public string Token;       // the current token; null at the end
            public bool IsString;      // the current token is a quoted string

            public Lexer(string text)
            {
                this.text = text ?? string.Empty;
                this.Next();
            }

            public void Next()
            {
                while (this.pos < this.text.Length && char.IsWhiteSpace(this.text[this.pos]))
                    this.pos++;
                this.IsString = false;
                if (this.pos >= this.text.Length)
                {
                    this.Token = null;
                    return;
                }
                char c = this.text[this.pos];
                if (c == '\'' || c == '"')
                {
                    StringBuilder sb = new StringBuilder();
                    this.pos++;
                    while (this.pos < this.text.Length && this.text[this.pos] != c)
                    {
                        if (this.text[this.pos] == '\\' && this.pos + 1 < this.text.Length)
                            this.pos++;
                        sb.Append(this.text[this.pos++]);
                    }
                    if (this.pos >= this.text.Length)
                        throw Invalid();
                    this.pos++;
                    this.Token = sb.ToString();
                    this.IsString = true;
                    return;
                }
                int start = this.pos;
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '-' || c == '+')
                {
                    while (this.pos < this.text.Length && (char.IsLetterOrDigit(this.text[this.pos]) || this.text[this.pos] == '_' || this.text[this.pos] == '.' ||
                           ((this.text[this.pos] == '-' || this.text[this.pos] == '+') && this.pos == start)))
                        this.pos++;
                }
                else if ((c == '<' || c == '>' || c == '!') && this.pos + 1 < this.text.Length && (this.text[this.pos + 1] == '=' || (c == '<' && this.text[this.pos + 1] == '>')))
                {
                    this.pos += 2;
                }
                else
                {
                    this.pos++;
                }
                this.Token = this.text.Substring(start, this.pos - start);
            }

            public bool Is(string word)
            {
                return !this.IsString && string.Equals(this.Token, word, StringComparison.OrdinalIgnoreCase);
            }

            public void Expect(string word)
            {
                if (!this.Is(word))
                    throw Invalid();
                this.Next();
            }

            public string Name()
            {
                if (this.Token == null || this.IsString || !(char.IsLetter(this.Token[0]) || this.Token[0] == '_'))
                    throw Invalid();
                string name = this.Token;
                this.Next();
                return name;
            }
        }

        private static ManagementException Invalid()
        {
            return new ManagementException("Invalid query ");
        }

        public static Query Parse(string text)
        {
            Lexer lx = new Lexer(text);
            Query q = new Query();
            lx.Expect("SELECT");
            if (lx.Is("*"))
            {
                lx.Next();
            }
            else
            {
                q.Properties = new List<string>();
                q.Properties.Add(lx.Name());
                while (lx.Is(","))
                {
                    lx.Next();
                    q.Properties.Add(lx.Name());
                }
            }
            lx.Expect("FROM");
            q.ClassName = lx.Name();
            if (lx.Is("WITHIN"))
            {
                lx.Next();
                double seconds;
                if (lx.Token == null || !double.TryParse(lx.Token, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    throw Invalid();
                q.Within = TimeSpan.FromSeconds(seconds);
                lx.Next();
            }
            if (lx.Is("WHERE"))
            {
                lx.Next();
                q.Where = ParseOr(lx);
            }
            if (lx.Token != null)
                throw Invalid();
            return q;
        }

        private static Condition ParseOr(Lexer lx)
        {
            Condition left = ParseAnd(lx);
            while (lx.Is("OR"))
            {
                lx.Next();
                left = new Logical(left, ParseAnd(lx), false);
            }
            return left;
        }

        private static Condition ParseAnd(Lexer lx)
        {
            Condition left = ParseNot(lx);
            while (lx.Is("AND"))
            {
                lx.Next();
                left = new Logical(left, ParseNot(lx), true);
            }
            return left;
        }

        private static Condition ParseNot(Lexer lx)
        {
            if (lx.Is("NOT"))
            {
                lx.Next();
                return new Not(ParseNot(lx));
            }
            if (lx.Is("("))
            {
                lx.Next();
                Condition inner = ParseOr(lx);
                lx.Expect(")");
                return inner;
            }
            string name = lx.Name();
            if (lx.Is("IS"))
            {
                lx.Next();
                bool negate = false;
                if (lx.Is("NOT"))
                {
                    negate = true;
                    lx.Next();
                }
                lx.Expect("NULL");
                Condition isNull = new Compare(name, "=", null);
                return negate ? new Not(isNull) : isNull;
            }
            string op;
            if (lx.Is("ISA") || lx.Is("LIKE"))
                op = lx.Token.ToUpperInvariant();
            else if (lx.Is("=") || lx.Is("<>") || lx.Is("!=") || lx.Is("<") || lx.Is("<=") || lx.Is(">") || lx.Is(">="))
                op = lx.Token;
            else
                throw Invalid();
            lx.Next();
            if (lx.Token == null)
                throw Invalid();
            object value;
            if (lx.IsString)
                value = lx.Token;
            else if (lx.Is("TRUE") || lx.Is("FALSE"))
                value = lx.Is("TRUE");
            else if (lx.Is("NULL"))
                value = null;
            else
            {
                decimal number;
                if (!decimal.TryParse(lx.Token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    throw Invalid();
                value = number;
            }
            lx.Next();
            return new Compare(name, op, value);
        }

        // ---- Evaluation ----

        private sealed class Logical : Condition
        {
            private readonly Condition left, right;
            private readonly bool and;

            public Logical(Condition left, Condition right, bool and)
            {
                this.left = left;
                this.right = right;
                this.and = and;
            }

            public override bool Eval(ManagementBaseObject o)
            {
                return this.and ? (this.left.Eval(o) && this.right.Eval(o)) : (this.left.Eval(o) || this.right.Eval(o));
            }
        }

        private sealed class Not : Condition
        {
            private readonly Condition inner;

            public Not(Condition inner)
            {
                this.inner = inner;
            }

            public override bool Eval(ManagementBaseObject o)
            {
                return !this.inner.Eval(o);
            }
        }

        private sealed class Compare : Condition
        {
            private readonly string name, op;
            private readonly object value;

            public Compare(string name, string op, object value)
            {
                this.name = name;
                this.op = op;
                this.value = value;
            }

            public override bool Eval(ManagementBaseObject o)
            {
                object actual = Value(o, this.name);
                if (this.op == "ISA")
                {
                    ManagementBaseObject embedded = actual as ManagementBaseObject;
                    return embedded != null && string.Equals(embedded.className, Convert.ToString(this.value, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                }
                if (this.value == null || actual == null)
                {
                    bool bothNull = this.value == null && actual == null;
                    return this.op == "=" ? bothNull : (this.op == "<>" || this.op == "!=") ? !bothNull : false;
                }
                if (this.op == "LIKE")
                    return Like(Convert.ToString(actual, CultureInfo.InvariantCulture), Convert.ToString(this.value, CultureInfo.InvariantCulture));
                int c = CompareValues(actual, this.value);
                switch (this.op)
                {
                    case "=": return c == 0;
                    case "<>":
                    case "!=": return c != 0;
                    case "<": return c < 0;
                    case "<=": return c <= 0;
                    case ">": return c > 0;
                    default: return c >= 0;
                }
            }
        }

        /// <summary>A property value; a dotted name goes into embedded objects. Null if absent.</summary>
        internal static object Value(ManagementBaseObject o, string name)
        {
            object current = o;
            foreach (string part in name.Split('.'))
            {
                ManagementBaseObject mbo = current as ManagementBaseObject;
                if (mbo == null)
                    return null;
                try
                {
                    current = mbo[part];
                }
                catch (ManagementException)
                {
                    return null;
                }
            }
            return current;
        }

        private static int CompareValues(object actual, object expected)
        {
            if (expected is bool || actual is bool)
                return Convert.ToBoolean(actual, CultureInfo.InvariantCulture).CompareTo(Convert.ToBoolean(expected, CultureInfo.InvariantCulture));
            decimal a, b;
            if (decimal.TryParse(Convert.ToString(actual, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out a) &&
                decimal.TryParse(Convert.ToString(expected, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out b))
                return a.CompareTo(b);
            // WQL compares strings without regard to case.
            return string.Compare(Convert.ToString(actual, CultureInfo.InvariantCulture), Convert.ToString(expected, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>WQL LIKE: % any text, _ one character, [abc] [a-z] [^a] character sets.</summary>
        private static bool Like(string text, string pattern)
        {
            StringBuilder re = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '%')
                    re.Append(".*");
                else if (c == '_')
                    re.Append('.');
                else if (c == '[')
                {
                    int end = pattern.IndexOf(']', i + 1);
                    if (end < 0)
                    {
                        re.Append(Regex.Escape("["));
                        continue;
                    }
                    string set = pattern.Substring(i + 1, end - i - 1);
                    re.Append('[').Append(set.StartsWith("^", StringComparison.Ordinal) ? "^" + set.Substring(1).Replace("\\", "\\\\") : set.Replace("\\", "\\\\")).Append(']');
                    i = end;
                }
                else
                    re.Append(Regex.Escape(c.ToString()));
            }
            re.Append('$');
            return Regex.IsMatch(text, re.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
