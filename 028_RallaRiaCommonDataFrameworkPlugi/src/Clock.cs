/*
 * Supplies the current UTC time through a lazily created shared IClock instance; assigning
 * Instance replaces it, and assigning null makes the next read create a fresh Clock.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    public class Clock : IClock
    {
        private static IClock _instance;

        private Clock()
        {
        }

        public static IClock Instance
        {
            get { return _instance ?? (_instance = new Clock()); }
            set { _instance = value; }
        }

        public DateTime CurrentTime => DateTime.UtcNow;
    }
}
