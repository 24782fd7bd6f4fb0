/*
 * A named list of CommandBase objects with no members of its own.
 */
namespace ExcelPlus.Net
{
    using System.Collections.Generic;

    internal class Commands : List<CommandBase>
    {
    }
}
