/*
 * Contract for items shown in a list: receive data, then get activated.
 */
using UnityEngine;

public interface IListItem
{
    /// <summary>
    /// The data arrives as object, so each implementer must cast it to its own type.
    /// </summary>
    void SetData(object dataObject);
    void IsActive();
}
