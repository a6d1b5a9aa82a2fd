/*
 * A dictionary type that maps Uri keys to ICommand values and starts empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace CYSAREX.ControlLib.Contracts
{
    public class CommandDictionary : Dictionary<Uri, ICommand>
    {
        public CommandDictionary()
            : base()
        {
        }
    }
}
