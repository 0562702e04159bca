/*
 * Draws random integers from one Random instance built with the wrapper, through IRandomWrapper.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class RandomWrapper : IRandomWrapper
    {
        private Random _random;

        public RandomWrapper()
        {
            _random = new Random();
        }

        public int prochainUInt()
        {
            // Random.Next returns a value from 0 up to int.MaxValue - 1.
            return _random.Next();
        }
    }
}
