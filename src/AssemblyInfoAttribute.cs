/*
 * An attribute that takes one string argument and stores nothing.
 */
using System;

namespace FileTransfer
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        { }
    }
}
