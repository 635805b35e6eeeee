/*
 * Thing data for activity objects, adding one untyped activityData payload field.
 */
using AssemblyCSharp;

public class ActivityData : ThingData
{
    public object activityData;
}
