/*
 * An empty class that declares no properties, fields or methods.
 */
namespace FenvoRix.OnSite.Application.Messages.Queries.GetParentContainerIdentifier
{
    public class ParentContainerDto
    {
    }
}
