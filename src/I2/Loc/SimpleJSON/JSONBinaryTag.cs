/*
 * Numbers the kinds of SimpleJSON node from 1 to 7, for use as tags in binary data.
 */
using System;

namespace I2.Loc.SimpleJSON
{
    public enum JSONBinaryTag
    { 
        Array        = 1,
        Class        = 2,
        Value        = 3,
        IntValue     = 4,
        DoubleValue  = 5,
        BoolValue    = 6,
        FloatValue   = 7,
    }
}
