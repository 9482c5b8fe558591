/*
 * Builds one text block from an exception and all its nested inner exceptions, one message per
 * line, with each nesting level indented by one more tab. The private recursive method carries the
 * depth, and the public overloads start it at zero; one of them can also append the outer stack
 * trace.
 */
using System;
using System.Linq;

namespace Rentadex.Bellelor.ExceptionManagement
{
    public static class ExceptionMessageExtracter
    {
        private static string GetFullExceptionMessage(this Exception exception, int exceptionLevel)
        {
            if (exception != null)
            {
                var environmentNewLine = Environment.NewLine;
                // Line breaks inside a message get the same tabs, so a multi-line message stays
                // aligned at its level.
                var exceptionStrings = new[]
                    {
                        new string('\t', exceptionLevel) +
                        exception.Message.Replace(
                            "\n",
                            "\n" + new string('\t', exceptionLevel))
                    };

                var aggregateException = exception as AggregateException;
                // An aggregate recurses into each of its inner exceptions, and any other exception
                // into its single InnerException. A missing inner exception returns null, which
                // Join renders as empty, so "A" with no inner exception gives "A" followed by a
                // trailing newline.
                var extractedInnerExceptions = aggregateException == null
                                                   ?
                                               new[] { GetFullExceptionMessage(exception.InnerException, exceptionLevel + 1) }
                                                   :
                                               aggregateException.InnerExceptions.Select(innerException => GetFullExceptionMessage(innerException, exceptionLevel + 1));

                var result = string.Join(environmentNewLine, exceptionStrings.Concat(extractedInnerExceptions));

                return result;
            }
            return null;
        }

        public static string GetFullExceptionMessage(this Exception exception)
        {
            return exception.GetFullExceptionMessage(0);
        }

        /// <summary>
        /// As GetFullExceptionMessage, with the stack trace of the outer exception appended when
        /// asked for.
        /// </summary>
        public static string GetFullExceptionMessage(this Exception exception, bool includeStackTrace)
        {
            var message = exception.GetFullExceptionMessage(0);
            // The null check keeps StackTrace from being read on a null exception, which returns
            // the null message instead.
            return includeStackTrace && exception != null ? message + Environment.NewLine + exception.StackTrace : message;
        }
    }
}
