/*
 * Contract that tests an object against a condition given as a dictionary, and turns condition
 * text into a string.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Helpers.Interface
{
    public interface IConditionHelper
    {
        bool ConditionIsFalse(Dictionary<string, object> condition, object objectToCompare);
        String GetDictionaryFromCondition(string condition);
    }
}
