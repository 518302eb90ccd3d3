/// <summary>
/// Numeric codes for verification account types: built-in providers take 0–6 and ten custom slots
/// take 11–20. A three-value gender code follows.
/// </summary>
public enum AccountType
{
    //　验证类型-匿名
    ANONYMOUS = 0,
    //　验证类型-注册
    REGISTERED = 1,
    //　验证类型-新浪微博
    SINA_WEIBO = 2,
    //　验证类型-QQ
    QQ = 3,
    //　验证类型-QQ微博
    QQ_WEIBO = 4,
    //　验证类型-91(无需SDK设置)
    ND91 = 5,
    //　验证类型-微信
    WEIXIN = 6,

    //　自定义验证类型
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20,
}

public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}
