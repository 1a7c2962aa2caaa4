/*
 * Delegate signatures for grid collapse, expand and filter-change events, each taking the sender
 * and its own event-argument type.
 */
namespace ZenriBex
{
    delegate void CollapsedEventHandler(object sender, CollapsedEventArgs e);
    delegate void CollapsingEventHandler(object sender, CollapsingEventArgs e);
    delegate void ExpandedEventHandler(object sender, ExpandedEventArgs e);
    delegate void ExpandingEventHandler(object sender, ExpandingEventArgs e);
    delegate void FiltreChangeEventHandler(object sender, FilterChangeEventArgs e);
}
