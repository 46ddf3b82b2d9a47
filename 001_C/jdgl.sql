-- 酒店管理系统 JdglWeb 的数据库（MariaDB，表名与列取自代码中的 SQL）
DROP DATABASE IF EXISTS jdgl;
CREATE DATABASE jdgl CHARACTER SET utf8mb4;
USE jdgl;

-- 员工：Gender 0 男 1 女；Type 1 酒店管理员 2 前台服务员
CREATE TABLE UsersInfo (UserId INT PRIMARY KEY, Name VARCHAR(20), Password VARCHAR(15), Gender INT,
	Email VARCHAR(50), Address VARCHAR(100), Telephone VARCHAR(20), Department VARCHAR(50), Type INT);
-- 房间类型：AirCondition、TV 0 无 1 有
CREATE TABLE RoomCategory (RCategoryId INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50), Area DOUBLE,
	BedNum INT, Price DECIMAL(10,2), AirCondition INT, TV INT);
CREATE TABLE RoomsInfo (RoomId INT PRIMARY KEY, RCategoryId INT, RPosition VARCHAR(50), Description VARCHAR(200));
-- 房间状态：1 空闲 2 已入住
CREATE TABLE RoomStatus (RoomId INT PRIMARY KEY, Status INT);
CREATE TABLE CustomersInfo (CIdentityId VARCHAR(18) PRIMARY KEY, CName VARCHAR(20), CPhone VARCHAR(20));
-- 入住中的房间
CREATE TABLE RoomOperation (RoomId INT, BeginTime DATETIME, CIdentityId VARCHAR(18), Remarks VARCHAR(200));
-- 已退房的记录（营业额统计）
CREATE TABLE History (BeginTime DATETIME, EndTime DATETIME, RoomId INT, TotalPrice DECIMAL(10,2),
	CIdentityId VARCHAR(18), CName VARCHAR(20), CPhone VARCHAR(20), Remarks VARCHAR(200));

-- 初始的酒店管理员，用它登录后再注册其他员工
INSERT INTO UsersInfo VALUES (1, 'admin', 'admin', 0, 'admin@localhost', '', '', '管理部', 1);
