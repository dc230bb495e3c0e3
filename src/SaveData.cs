/*
 * Declares an empty class that has only a parameterless constructor.
 */
using OpenPop.Pop3.Exceptions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Valsanex
{
    public class SaveData
    {
        public SaveData()
        {

        }
    }
}
