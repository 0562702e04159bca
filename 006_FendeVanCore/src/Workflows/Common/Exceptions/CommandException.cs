/*
 * Exception for command workflows that can carry a list of Message objects alongside the usual
 * text and inner exception. CommandMessages is set only by the constructors that take a list;
 * after any other constructor it stays null, so code reading it must allow for null.
 */
using FendeVan.Core.Models.Messages;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Common.Exceptions
{
    public class CommandException : Exception
    {
        public List<Message> CommandMessages { get; private set; }

        public CommandException()
        {
        }

        public CommandException(string message)
            : base(message)
        {
        }

        public CommandException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public CommandException(List<Message> commandMessages)
        {
            CommandMessages = commandMessages;
        }

        public CommandException(string message, List<Message> commandMessages)
            : base(message)
        {
            CommandMessages = commandMessages;
        }

        public CommandException(string message, Exception inner, List<Message> commandMessages)
            : base(message, inner)
        {
            CommandMessages = commandMessages;
        }
    }
}
