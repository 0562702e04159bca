// Stand-in for the FluentCommandLineParser package (Fclp), not served by any registry here: only
// the members that FendeVan.Desktop.Updater (017) calls, written from that caller.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Fclp
{
    /// <summary>
    /// Reads "-x value" (short name) and "--name value" (long name) pairs into a new TBuildType;
    /// a bool option is set to true by its name alone. An option not given takes its default.
    /// </summary>
    public class FluentCommandLineParser<TBuildType> where TBuildType : new()
    {
        private readonly List<IOption> _options = new List<IOption>();

        public TBuildType Object { get; } = new TBuildType();

        public ICommandLineOptionBuilderFluent<TProperty> Setup<TProperty>(Expression<Func<TBuildType, TProperty>> propertyPicker)
        {
            var property = (PropertyInfo)((MemberExpression)propertyPicker.Body).Member;
            var option = new Option<TProperty>(property);
            _options.Add(option);
            return option;
        }

        public ICommandLineParserResult Parse(string[] args)
        {
            var errors = new List<string>();
            var given = new HashSet<IOption>();
            for (var i = 0; i < args.Length; i++)
            {
                var option = _options.FirstOrDefault(o => o.Matches(args[i]));
                if (option == null)
                    continue;
                given.Add(option);
                if (option.IsFlag)
                {
                    option.Assign(Object, "true");
                    continue;
                }
                if (i + 1 >= args.Length)
                {
                    errors.Add($"{args[i]}: value missing");
                    continue;
                }
                try
                {
                    option.Assign(Object, args[++i]);
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                    errors.Add($"{args[i - 1]}: {e.Message}");
                }
            }
            foreach (var option in _options.Where(o => !given.Contains(o)))
                option.AssignDefault(Object);
            return new CommandLineParserResult(errors);
        }

        private interface IOption
        {
            bool IsFlag { get; }
            bool Matches(string arg);
            void Assign(object target, string value);
            void AssignDefault(object target);
        }

        private class Option<TProperty> : IOption, ICommandLineOptionBuilderFluent<TProperty>, ICommandLineOptionFluent<TProperty>
        {
            private readonly PropertyInfo _property;
            private char _shortName;
            private string _longName;
            private bool _hasDefault;
            private TProperty _default;

            public Option(PropertyInfo property)
            {
                _property = property;
            }

            public bool IsFlag => typeof(TProperty) == typeof(bool);

            public bool Matches(string arg) =>
                arg == "-" + _shortName || (_longName != null && string.Equals(arg, "--" + _longName, StringComparison.OrdinalIgnoreCase));

            public void Assign(object target, string value) =>
                _property.SetValue(target, Convert.ChangeType(value, typeof(TProperty), CultureInfo.InvariantCulture));

            public void AssignDefault(object target)
            {
                if (_hasDefault)
                    _property.SetValue(target, _default);
            }

            public ICommandLineOptionFluent<TProperty> As(char shortOption, string longOption)
            {
                _shortName = shortOption;
                _longName = longOption;
                return this;
            }

            public ICommandLineOptionFluent<TProperty> SetDefault(TProperty value)
            {
                _hasDefault = true;
                _default = value;
                return this;
            }
        }
    }

    public interface ICommandLineOptionBuilderFluent<TProperty>
    {
        ICommandLineOptionFluent<TProperty> As(char shortOption, string longOption);
    }

    public interface ICommandLineOptionFluent<TProperty>
    {
        ICommandLineOptionFluent<TProperty> SetDefault(TProperty value);
    }

    public interface ICommandLineParserResult
    {
        bool HasErrors { get; }
        IEnumerable<string> Errors { get; }
    }

    internal class CommandLineParserResult : ICommandLineParserResult
    {
        public CommandLineParserResult(IList<string> errors)
        {
            Errors = errors;
        }

        public bool HasErrors => Errors.Any();

        public IEnumerable<string> Errors { get; }

        public override string ToString() => string.Join("; ", Errors);
    }
}
