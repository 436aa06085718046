/*
 * Serializable pair of fields: a flag defaulting to true and a DateTime.
 */
using System;

namespace TaoPennyBank
{
    /// <summary>
    /// 限币抢购时间实体类。
    /// </summary>
    [Serializable]
    class XBCSJ
    {
        private bool isQiDong = true;
        private DateTime dataTime = new DateTime();

    }
}
