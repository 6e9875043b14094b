/*
 * Names the kinds of field data as short-backed values, numbered in sequence from zero through
 * eight.
 */
namespace Selletec.ErpLink.Navision.v370b

{

    public enum FieldType : short

    {

        Text = 0,

        Date = 1,

        Time = 2,

        Boolean = 3,

        Integer = 4,

        Code = 5,

        Option = 6,

        Decimal = 7,

        BLOB = 8,

    }

}
