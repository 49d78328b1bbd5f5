/*
 * Bundles a target component, a data module and a data handler.
 */
using UnityEngine;

namespace TCG
{
public class ViewHandlerArgs<T> where T: Component
{
	public T target { get; set; }
	public IDataModule dataMdl { get; set; }
	public IDataHandler updateData { get; set; }
}

}
