using System;
using System.Text;

namespace ObveDex.Data.Legacy
{
    /// <summary>
    /// A Incomplete implementation of a query builder. This builder is always
    /// used to build a select command, which just needs to be appended with
    /// conditions. This builder has no knowlage of argument names, bc OleBd does
    /// no conform to such a standard of DbParameter naming.
    ///
    /// Inspired by <see cref="StringBuilder"/>, with the builder pattern but with a less example syntax,
    /// by removing awareness of builder orientend methods. All methods of
    /// QueryStringBuilder return void--excepting the <see cref="ToString"/> calls--,
    /// but that method returns a <see cref="string"/>, simmilar to the method of the
    /// same name on <see cref="StringBuilder"/>.
    /// </summary>
    public class QueryStringBuilder
    {
        /// <summary>
        /// The initial capacity of 1000 chars is only a sizing hint; longer queries still grow the
        /// buffer.
        /// </summary>
        private StringBuilder m_sb = new StringBuilder(1000);

        /// <summary>
        /// An empty QueryStringBuilder.
        /// </summary>
        public QueryStringBuilder()
        { }

        /// <summary>
        /// An QueryStringBuilde with the <paramref name="clause"/>, noting that every
        /// clause is seperated by a singel whitespace char.
        /// </summary>
        /// <param name="clause">Straing to append to the builder.</param>
        public QueryStringBuilder(string clause)
        {
            // Routes through Append so the single-space separator rule applies from the first
            // clause on.
            Append(clause);
        }

        /// <summary>
        /// An QueryStringBuilde with the <paramref name="clauseList"/>, noting that every
        /// clause is seperated by a singel whitespace char.
        /// </summary>
        /// <param name="clauseList">Array of clauses to append to the builder.</param>
        public QueryStringBuilder(params string[] clauseList)
        {
            // Each array element becomes its own clause, joined by single spaces in array order.
            Append(clauseList);
        }

        /// <summary>
        /// Used to append the <paramref name="clause"/> to the builder instance; noting that every
        /// clause is seperated by a singel whitespace char.
        /// </summary>
        /// <param name="clause">Straing to append to the builder.</param>
        public void Append(string clause)
        {
            // A space is added only when text already exists, so the result never starts with a
            // separator; an empty clause still adds a space before itself when the buffer is
            // non-empty.
            if (m_sb.Length > 0)
            {
                m_sb.Append(' ');
            }

            m_sb.Append(clause);
        }

        /// <summary>
        /// Used to append the <paramref name="clauseList"/> to the builder instance; noting that every
        /// clause is seperated by a singel whitespace char.
        /// </summary>
        /// <param name="clauseList">Array of clauses to append to the builder.</param>
        public void Append(string[] clauseList)
        {
            // An empty array leaves the builder unchanged.
            foreach (var c in clauseList)
            {
                Append(c);
            }
        }

        /// <summary>
        /// A string of all appended clauses, noting that every clause is seperated
        /// by a singel whitespace char.
        /// </summary>
        /// <returns>A string of all appended clauses, noting that every clause is seperated
        /// by a singel whitespace char.</returns>
        public override string ToString()
        {
            // Returns the clauses exactly as appended, with no trailing space and no quoting or
            // escaping of values.
            return m_sb.ToString();
        }
    }
}
