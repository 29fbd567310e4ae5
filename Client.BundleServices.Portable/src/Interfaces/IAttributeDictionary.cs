using Client.BundleServices.Portable.Enums;
using System.Collections.Generic;

namespace Client.BundleServices.Portable.Interfaces
{   
    public interface IAttributeDictionary
    {
        /// <summary>
        /// Все доступные имена атрибутов в словаре
        /// </summary>
        List<string> GetNames();

        /// <summary>
        /// Значение атрибута по его имени
        /// </summary> 
        object this[string name] { get; set; }

        /// <summary>
        /// Очистить список атрибутов
        /// </summary>
        void Clear();
    }
}
