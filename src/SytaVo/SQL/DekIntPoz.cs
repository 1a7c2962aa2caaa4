/*
 * Declares an internal class with no fields, properties or methods.
 */
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class DekIntPoz
    {
    }
}
