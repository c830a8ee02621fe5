namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for Chinese. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "正在准备您的照片" appears twice because it fills two different positions.
    /// </summary>
    public class Chinese : BaseLanguageModel
    {
        public Chinese()
        :base(
            "请扫描您的条形码",
            "Popcorn 目前不可用，请稍后再试。",
            "条形码无效，请重试。",
            "条形码长度过短，请重试。",
            "正在检查条形码，请稍候。",
            "生物识别照片目前不可用，请稍后再试。",
            "趣味照片目前不可用，请稍后再试。",
            "照片打印目前不可用，请稍后再试。",
            "Fotoroll 目前不可用，请稍后再试。",
            "请按照示例模板操作。",
            "Print",
            "Photo",
            "正在准备您的照片",
            "重试",
            "触摸解锁",
            "请看镜头",
            "不予退款",
            "不设找零",
            "总额",
            "已付",
            "剩余",
            "请按金额逐张付款",
            "仅接受纸币",
            "请选择国家以继续",
            "请在 POS 设备上继续您的交易。",
            "继续",
            "请选择证件类型",
            "请输入条形码",
            "无法连接到网关服务器",
            "请输入信息",
            "您的电子照片已发送",
            "由于以下原因，您的照片无法打印",
            "重新拍摄",
            "请输入电子邮件地址以接收电子照片",
            "邮件发送失败，请重试",
            "电子邮件地址格式不正确",
            "发生错误，请联系 help@photo-kiosk.example",
            "电子邮件地址不能为空，请重试",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "数量",
            "请选择打印数量",
            "不感兴趣",
            "接受",
            "您的专属优惠",
            "电子照片",
            "发送邮件",
            "免费",
            "请选择付款方式",
            "现金",
            "条形码",
            "信用卡",
            "条形码 (API)",
            "请选择模板",
            "正在准备您的照片",
            "如需接收电子照片",
            "请用手机扫描二维码上传照片",
            "生物识别照片规则",
            "由于长时间未操作，您的会话即将结束。是否继续？",
            "付款成功",
            "请稍候",
            "您的交易正在处理中",
            "请输入您的优惠码",
            "此菜单仅支持从手机打印。"
            )
        {
        }
    }
}
