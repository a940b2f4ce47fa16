using System.Collections.Generic;

namespace XmlWR
{
    /// <summary>
    /// 可序列化字典：键值表，AdjustSetForm 按插入顺序读取其中的校正参数
    /// </summary>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
