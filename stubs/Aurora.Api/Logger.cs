// Stand-in for Aurora.Api's Logger, which no package registry serves:
// only the members that this project calls, writing to standard error.
using System;

namespace Aurora.Api
{
    public class Logger
    {
        private readonly string _Name;

        public Logger(string name)
        {
            _Name = name;
        }

        public void FuncE(string message, string funcName)
        {
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [E] {1}.{2} : {3}", DateTime.Now, _Name, funcName, message);
        }
    }
}
