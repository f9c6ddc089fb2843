-- Upgrade of a MariaDB/MySQL mapping store to version 6.5. MappingStoreSchema.mysql.sql is the only
-- schema this program ships, so an older store of it needs no table change: only its version.
UPDATE DB_VERSION SET VERSION = '6.5';
