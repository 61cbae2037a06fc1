/*
 * Saves and loads filters; neither method takes a location, so the implementation owns the
 * storage.
 */
using System.Collections.Generic;

namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public interface IFiltersSerializer
    {
        void Serialize(IEnumerable<FiltersSerializingItem> filters);

        IEnumerable<FiltersSerializingItem> Deserialize();
    }
}
