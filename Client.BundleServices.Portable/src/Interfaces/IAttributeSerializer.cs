namespace Client.BundleServices.Portable.Interfaces
{
    /// <summary>
    /// Сериализатор атрибутов свойств пакета и информации о файлах в пакете
    /// </summary>
    public interface IAttributeSerializer
    {
        /// <summary>
        /// Десериализовать в словарь атрибутов
        /// </summary>
        IAttributeDictionary Deserialize(byte[] data);

        /// <summary>
        /// Сериализовать в массив байт
        /// </summary>
        /// <param name="attributes">Словарь атрибутов</param>
        byte[] Serialize(IAttributeDictionary attributes);
    }
    
}
