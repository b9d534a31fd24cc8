-- Stand-in for ASP.NET's membership database: the four sign-in tables, with only the columns
-- that the stand-in providers (MembershipStandIn.cs) and the DAL use, and
-- aspnet_Membership_SetPassword as perCommonData.UpdatePwd calls it.

CREATE TABLE aspnet_Users (
	UserId uniqueidentifier NOT NULL PRIMARY KEY,
	UserName nvarchar(256) NOT NULL,
	LoweredUserName nvarchar(256) NOT NULL,
	LastActivityDate datetime NULL DEFAULT (getdate())
)
GO

CREATE TABLE aspnet_Membership (
	UserId uniqueidentifier NOT NULL PRIMARY KEY,
	Password nvarchar(128) NULL,
	PasswordFormat int NULL DEFAULT (1),
	PasswordSalt nvarchar(128) NULL,
	Email nvarchar(256) NULL,
	CreateDate datetime NULL DEFAULT (getutcdate()),
	LastLoginDate datetime NULL DEFAULT (getutcdate()),
	LastPasswordChangedDate datetime NULL DEFAULT (getutcdate())
)
GO

CREATE TABLE aspnet_Roles (
	RoleId uniqueidentifier NOT NULL PRIMARY KEY DEFAULT (newid()),
	RoleName nvarchar(256) NOT NULL,
	LoweredRoleName nvarchar(256) NOT NULL
)
GO

CREATE TABLE aspnet_UsersInRoles (
	UserId uniqueidentifier NOT NULL,
	RoleId uniqueidentifier NOT NULL,
	PRIMARY KEY (UserId, RoleId)
)
GO

CREATE PROCEDURE aspnet_Membership_SetPassword
	@ApplicationName nvarchar(256),
	@UserName nvarchar(256),
	@NewPassword nvarchar(128),
	@PasswordSalt nvarchar(128),
	@CurrentTimeUtc datetime,
	@PasswordFormat int = 0
AS
	DECLARE @UserId uniqueidentifier
	SELECT @UserId = UserId FROM aspnet_Users WHERE LoweredUserName = LOWER(@UserName)
	IF @UserId IS NULL
		RETURN -1
	UPDATE aspnet_Membership
	SET Password = @NewPassword, PasswordSalt = @PasswordSalt, PasswordFormat = @PasswordFormat,
		LastPasswordChangedDate = @CurrentTimeUtc
	WHERE UserId = @UserId
	RETURN 0
GO
