namespace FendeVan.Engine.Library
{
    /// <summary>
    /// A named value, such as one criterion of a rate lookup ("Gender", "01").
    /// </summary>
    public class KeyValPair
    {
        public KeyValPair(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public object Value { get; set; }
    }
}
