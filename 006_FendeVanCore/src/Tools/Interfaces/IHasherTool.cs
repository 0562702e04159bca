using System;

namespace FendeVan.Core.Tools.Interfaces
{
    /// <summary>
    /// Represents an instance of a class that provides convenient methods for 
    /// hashing data
    /// </summary>
    public interface IHasherTool
    {
        /// <summary>
        /// Taking an input data string, return a hashed string
        /// </summary>
        /// 
        /// <param name="data">String of text to hash</param>
        /// 
        /// <returns>Hashed string</returns>
        /// 
        string Hash(string data);

        /// <summary>
        /// Taking an input data string and salt, return a hashed string
        /// </summary>
        /// 
        /// <param name="data">String of text to hash</param>
        /// <param name="seed">Salt or data seed used</param>
        /// 
        /// <returns>Hashed string</returns>
        /// 
        string HashWithSeed(string data, string seed);
    }
}
