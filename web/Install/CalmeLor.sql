CREATE TABLE CalmeLor_Class (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassId nvarchar(50) NOT NULL,
    ClassName nvarchar(100) NOT NULL,
    ClassList nvarchar(1000) NULL,
    ClassPre nvarchar(50) NULL,
    ClassTj int NULL,
    ClassOrder int NULL DEFAULT 0,
    ClassKind int NULL
);
GO
CREATE TABLE CalmeLor_user (
    id int IDENTITY(1,1) PRIMARY KEY,
    name nvarchar(50) NULL,
    password nvarchar(50) NULL,
    qq nvarchar(50) NULL,
    email nvarchar(100) NULL,
    age int NULL,
    sex nvarchar(10) NULL,
    pic nvarchar(200) NULL,
    money int NULL,
    quanxian nvarchar(50) NULL,
    username nvarchar(50) NULL
);
GO
CREATE TABLE CalmeLor_news (
    bh int IDENTITY(1,1) PRIMARY KEY,
    pic nvarchar(200) NULL,
    title nvarchar(200) NULL,
    zhaiyao nvarchar(1000) NULL,
    bigclassname int NULL,
    smallclass int NULL,
    contents nvarchar(max) NULL,
    infor nvarchar(200) NULL,
    author nvarchar(50) NULL,
    url nvarchar(200) NULL,
    tag nvarchar(200) NULL,
    admin_user nvarchar(50) NULL,
    ding int NULL,
    dig int NULL,
    hits int NULL,
    time datetime NULL DEFAULT (getdate()),
    K nvarchar(10) NULL
);
GO
CREATE TABLE CalmeLor_CustomTag (
    id int IDENTITY(1,1) PRIMARY KEY,
    TAG nvarchar(100) NULL,
    TAG_name nvarchar(100) NULL,
    TAG_content nvarchar(max) NULL
);
GO
CREATE TABLE CalmeLor_template (
    bh int IDENTITY(1,1) PRIMARY KEY,
    name nvarchar(100) NULL,
    class_name nvarchar(50) NULL,
    file_name nvarchar(200) NULL
);
GO
INSERT INTO CalmeLor_template (name, class_name, file_name) VALUES ('首页模板', 'default', 'default.html');
INSERT INTO CalmeLor_template (name, class_name, file_name) VALUES ('列表模板', 'list', 'list.html');
INSERT INTO CalmeLor_template (name, class_name, file_name) VALUES ('内容模板', 'show', 'show.html');
INSERT INTO CalmeLor_template (name, class_name, file_name) VALUES ('专题模板', 'Dissertation', 'Dissertation.html');
INSERT INTO CalmeLor_CustomTag (TAG, TAG_name, TAG_content) VALUES ('{head}', '页头', '<div class="head"><a href="default.aspx">首页</a> | <a href="list.aspx">文章列表</a> | <a href="Dissertation.aspx">专题</a></div>');
INSERT INTO CalmeLor_CustomTag (TAG, TAG_name, TAG_content) VALUES ('{foot}', '页脚', '<div class="foot">Copyright</div>');
GO
CREATE TABLE street (
    id int IDENTITY(1,1) PRIMARY KEY,
    street_name nvarchar(100) NULL
);
GO
CREATE TABLE cp_type (
    id int IDENTITY(1,1) PRIMARY KEY,
    cptype_name nvarchar(100) NULL
);
GO
CREATE TABLE shop_type (
    id int IDENTITY(1,1) PRIMARY KEY,
    type_name nvarchar(100) NULL
);
GO
CREATE TABLE shop (
    shop_id int IDENTITY(1,1) PRIMARY KEY,
    user_name nvarchar(50) NULL,
    user_password nvarchar(50) NULL,
    shop_name nvarchar(100) NULL,
    shop_address nvarchar(200) NULL,
    shop_content nvarchar(max) NULL,
    shop_tel nvarchar(50) NULL,
    street_id int NULL,
    street_no int NULL,
    shop_mark int NULL
);
GO
CREATE TABLE cp (
    id int IDENTITY(1,1) PRIMARY KEY,
    cp_name nvarchar(100) NULL,
    cp_type_id int NULL,
    cp_url nvarchar(200) NULL,
    cp_content nvarchar(max) NULL,
    shop_name nvarchar(50) NULL,
    cp_price nvarchar(50) NULL,
    cp_data nvarchar(50) NULL DEFAULT (getdate())
);
GO
CREATE TABLE users (
    id int IDENTITY(1,1) PRIMARY KEY,
    user_name nvarchar(50) NULL,
    user_password nvarchar(50) NULL
);
GO
CREATE TABLE help (
    id int IDENTITY(1,1) PRIMARY KEY,
    help_tiele nvarchar(200) NULL,
    help_content nvarchar(max) NULL
);
GO
INSERT INTO help (help_tiele, help_content) VALUES ('新手上路', '先在会员注册页注册,登录后即可购物。');
INSERT INTO help (help_tiele, help_content) VALUES ('购物流程', '在产品页点购买放入购物车,在购物车填写收货信息后下单。');
INSERT INTO help (help_tiele, help_content) VALUES ('联系我们', '请在店铺页查看各店铺的电话与地址。');
GO
CREATE TABLE car (
    id int IDENTITY(1,1) PRIMARY KEY,
    user_name nvarchar(50) NULL,
    cp_id int NULL,
    cp_name nvarchar(100) NULL,
    cp_price int NULL,
    cp_num int NULL
);
GO
CREATE TABLE order_form (
    id int IDENTITY(1,1) PRIMARY KEY,
    prlce int NULL,
    user_name nvarchar(50) NULL,
    p_name nvarchar(50) NULL,
    address nvarchar(200) NULL,
    tel nvarchar(50) NULL,
    contents nvarchar(max) NULL,
    time datetime NULL DEFAULT (getdate())
);
GO
