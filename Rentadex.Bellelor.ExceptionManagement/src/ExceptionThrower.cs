/*
 * Guard extensions that check an argument and either throw the matching argument exception or
 * return the argument unchanged, so checks can be chained inline. Every
 * ThrowArgumentExceptionIfTrue overload ends in the predicate-and-producer one, which builds the
 * message.
 */
using System;

namespace Rentadex.Bellelor.ExceptionManagement
{
    public static class ExceptionThrower
    {
        public static T ThrowArgumentNullExceptionIfNull<T>(
            this T @object,
            string paramName,
            string message = null)
        {
            // For a non-nullable value type this is never true; an empty Nullable counts as null.
            if (@object == null)
            {
                throw new ArgumentNullException(
                    paramName,
                    message ?? "Argument \"" + paramName + "\" of type " + typeof(T).Name + " is null.");
            }
            return @object;
        }

        public static T ThrowArgumentExceptionIfTrue<T>(
            this T @object,
            string paramName,
            Predicate<T> isArgumentExceptionPredicate,
            Func<T, string, string> messageProducer = null)
        {
            // A null predicate throws ArgumentNullException instead of being called.
            if (isArgumentExceptionPredicate.ThrowArgumentNullExceptionIfNull("isArgumentExceptionPredicate")(@object))
            {
                throw new ArgumentException(
                    (messageProducer != null ? messageProducer(@object, paramName) : null) ??
                    string.Format("Argument of \"{0}\" for \"{1}\" is invalid.", @object, paramName),
                    paramName);
            }
            return @object;
        }

        public static T ThrowArgumentExceptionIfTrue<T>(
            this T @object,
            string paramName,
            bool isArgumentException,
            Func<T, string, string> messageProducer)
        {
            return @object.ThrowArgumentExceptionIfTrue(
                paramName,
                argument => isArgumentException,
                messageProducer);
        }

        public static T ThrowArgumentExceptionIfTrue<T>(
            this T @object,
            string paramName,
            bool isArgumentException,
            string message)
        {
            // The constant message is wrapped as a producer, so a null message also falls back to
            // the default text.
            return @object.ThrowArgumentExceptionIfTrue(
                paramName,
                isArgumentException,
                (argument, argumentName) => message);
        }

        public static T ThrowArgumentExceptionIfTrue<T>(
            this T @object,
            string paramName,
            Predicate<T> isArgumentExceptionPredicate,
            string message = null)
        {
            // The predicate is evaluated here, once, and its result is passed on as a fixed bool.
            return @object.ThrowArgumentExceptionIfTrue(
                paramName,
                isArgumentExceptionPredicate.ThrowArgumentNullExceptionIfNull("isArgumentExceptionPredicate")(@object),
                message);
        }

        public static TArgument ThrowArgumentOutOfRangeExceptionIfOutOfRange<TArgument>(
            this TArgument argument,
            string argumentName,
            TArgument minimumValue,
            TArgument maximumValue)
            where TArgument : IComparable<TArgument>
        {
            // Both bounds are inclusive: with a minimum of 1 and a maximum of 10, the values 1 and
            // 10 pass, while 0 and 11 throw. A null argument raises ArgumentNullException named
            // "argument", not argumentName.
            if (argument.ThrowArgumentNullExceptionIfNull("argument").CompareTo(minimumValue) < 0
                || argument.CompareTo(maximumValue) > 0)
            {
                throw new ArgumentOutOfRangeException(argumentName);
            }

            return argument;
        }
    }
}
